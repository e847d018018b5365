/*
 * Drives the member's side-menu pages end to end against the test club server, checking each
 * screen, the settings the app saves on the device and what the server stored. ToHome sets a GPS
 * fix, logs in and leaves the tour, so most tests start on Home with a location. Menu then opens
 * any page through whichever menu button is showing. Some tests change the server's store before a
 * run to set the member's exclusions or to make a request fail. The device's own state is read
 * through AppSetting and ElvaDexManager, and network off shows that offline paths report the
 * offline message and save nothing on the server.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ClubServer;
using ElvaDex.Droid;
using Enums;
using Xunit;

namespace ElvaDex.Tests
{
    /// <summary>
    /// The member's own pages from Home's side menu: notifications, location, distance unit, interests, settings,
    /// account, password, contact, suggest a venue and help.
    /// </summary>
    public class MemberSettingsJobTests : DeviceTest
    {
        public MemberSettingsJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Two seeded accounts: most tests act as Aoife, and the interest tests act as Ben, whose
        /// server record starts with three excluded categories.
        /// </summary>
        const string Aoife = "aoife.kelly@example.com", Ben = "ben.carter@example.com";

        /// <summary>
        /// The GPS fix is set before login, so Home opens with a location and near offers; tapping
        /// lvGetStarted leaves the tour that follows login.
        /// </summary>
        void ToHome(string email = Aoife, string password = "shamrock7")
        {
            Run("gps 54.597 -5.930");
            LogIn(email, password);
            Run("tap lvGetStarted");
        }

        /// <summary>Opens a side-menu entry through the menu button of the page on screen.</summary>
        void Menu(string item)
        {
            // Each page names its menu button differently, so the first one found and shown is
            // tapped; the null check skips views that are absent, and if none is shown First
            // throws and the test fails.
            var button = new[] { "lv_main_title_menu", "dashboard_row_menu", "lvMenuButton", "lv_menu" }.First(id => Device.FindView(id)?.IsShown == true);
            Run("tap " + button, "tap " + item);
        }

        /// <summary>Runs the command, answers the one alert it opens with OK and returns the alert's message.</summary>
        string Alert(string command)
        {
            Run(command);
            return Answer();
        }

        /// <summary>The text of the grid or list between two views of Home's screen.</summary>
        string Between(string from, string to)
        {
            // Both ids must be on screen with from before to: a missing one gives -1 and Substring
            // throws. The slice runs from the start of the from id up to the to id, for example
            // from the near-offers count to its see-all button.
            var screen = Device.Screen();
            int start = screen.IndexOf(from);
            return screen.Substring(start, screen.IndexOf(to, start) - start);
        }

        /// <summary>
        /// A category counts as ticked when an ivSelected image sits on the line just before its
        /// tv_title text in the screen dump; Regex.Escape keeps the category name literal in the
        /// pattern.
        /// </summary>
        bool Ticked(string category) => Regex.IsMatch(Device.Screen(), "ivSelected ImageView\\s*\\n\\s*tv_title TextView \"" + Regex.Escape(category) + "\"");

        [Fact]
        public void NotificationsOpenAsReadAndASwipedOneIsDeletedAndTheListIsSaved()
        {
            ToHome();
            // The account starts with four notifications, ids 1 to 4.
            Assert.Equal(new[] { 1, 2, 3, 4 }, Member(Aoife).Notifications.Keys.OrderBy(x => x));
            // Opening the second row shows the Summer offers notice, and the server still holds
            // entry 3 after it is read.
            Run("tap lv_main_notification", "tap llContainer 1");
            Assert.Equal("NotificationDetailActivity", Activity);
            Assert.Equal("Summer offers", Device.TextOf("tvSubject"));
            Assert.Equal("New summer offers on clothing and shoes have just arrived.", Device.TextOf("tvMessage"));
            Assert.Equal("15/06/2025", Device.TextOf("tvDate"));
            Assert.NotNull(Member(Aoife).Notifications[3]);

            Run("back");
            var list = Device.Screen();
            // The dump must list Rate your offers, then a Read label, then Summer offers; the same
            // check after the restart shows the read state was kept.
            Assert.True(list.IndexOf("Rate your offers") < list.IndexOf("\"Read\"") && list.IndexOf("\"Read\"") < list.IndexOf("Summer offers"));
            // Swiping the second row reveals its delete action; afterwards the server gives null
            // for id 4 while id 2 stays, so only the swiped notice is deleted.
            Run("swipe listviewNotifications 1", "tap llDeleted 0");
            Assert.DoesNotContain("New: two nights for one", Device.Screen());
            Assert.NotNull(Member(Aoife).Notifications[2]);
            Assert.Null(Member(Aoife).Notifications[4]);

            // After a restart the deleted notice stays gone and the read order holds, so both
            // changes were saved.
            Restart();
            Assert.Equal("HomeActivity", Activity);
            Run("tap lv_main_notification");
            list = Device.Screen();
            Assert.DoesNotContain("New: two nights for one", list);
            Assert.True(list.IndexOf("Rate your offers") < list.IndexOf("\"Read\"") && list.IndexOf("\"Read\"") < list.IndexOf("Summer offers"));
        }

        [Fact]
        public void OfflineANotificationIsStillReadAndDeletedOnTheDeviceOnly()
        {
            ToHome();
            // All steps run offline, and none of them opens a dialog.
            Run("network off", "tap lv_main_notification", "tap llContainer 0", "back", "swipe listviewNotifications 2", "tap llDeleted 0");
            Assert.Empty(Device.OpenDialogs);
            // The device's saved list alone holds the result: ids 2 and 3 remain, and the opened
            // one, 2, is marked viewed.
            var saved = ElvaDexManager.ReadNotifications();
            Assert.Equal(new[] { 2, 3 }, saved.Select(x => x.Id.Value).OrderBy(x => x));
            Assert.True(saved.Single(x => x.Id == 2).Viewed());
            Assert.True(new[] { 2, 3, 4 }.All(id => Member(Aoife).Notifications[id] == null));
        }

        [Fact]
        public void APlaceAndRadiusOrLiveLocationMoveThePinAndHomesNearOffers()
        {
            ToHome();
            Menu("side_menu_location");
            Assert.Contains("marker #0 (54.597,-5.93)", Device.Screen());
            // Live location is unticked so the search bar works; Dublin moves the pin, and seek
            // position 9 is saved as radius 10, shown as 10 and drawn as a 10000 m circle.
            Run("check map_setting_chk_live_location", "type map_search_bar_ev_search Dublin", "enter map_search_bar_ev_search", "seek map_setting_sb 9");
            Assert.Contains("marker #0 (53.3498,-6.2603)", Device.Screen());
            Assert.Contains("circle (53.3498,-6.2603) radius=10000m", Device.Screen());
            Assert.Contains(Constants.TOAST_LOCATION_UPDATED, Device.Toasts);
            Assert.Equal("10", Device.TextOf("map_setting_tv_radius"));
            Assert.False(AppSetting.LiveLocation);
            Assert.Equal(10, AppSetting.Radius);
            // Back on Home, the near offers now come from around Dublin within the new radius.
            Menu("side_menu_dashboard");
            Assert.Contains("10% off in store or online", Between("tv_main_near_offers_count", "bt_main_see_all_near_offers"));

            Menu("side_menu_location");
            // Ticking live location again moves the pin to the device's new GPS fix, and Home's
            // near offers follow it.
            Run("gps 51.8985 -8.4756", "check map_setting_chk_live_location");
            Assert.Contains("marker #0 (51.8985,-8.4756)", Device.Screen());
            Assert.True(AppSetting.LiveLocation);
            Menu("side_menu_dashboard");
            Assert.Contains("20% off bouquets by phone", Between("tv_main_near_offers_count", "bt_main_see_all_near_offers"));
        }

        [Fact]
        public void AnUnknownPlaceOrNoNetworkLeaveThePinWhereItWas()
        {
            ToHome();
            Menu("side_menu_location");
            // The search bar starts disabled because live location is ticked, so the box must be
            // unticked before any place can be searched.
            Assert.False(Device.FindView("map_search_bar_ev_search").Enabled);
            Run("check map_setting_chk_live_location", "type map_search_bar_ev_search Atlantis");
            Assert.Equal("Place Not Found", Alert("enter map_search_bar_ev_search"));
            // Offline the search answers with the offline message; after both failed searches the
            // pin is still at the first GPS fix.
            Run("network off", "type map_search_bar_ev_search Dublin");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Alert("enter map_search_bar_ev_search"));
            Assert.Contains("marker #0 (54.597,-5.93)", Device.Screen());
        }

        [Fact]
        public void WithoutADeviceFixLocateSaysNothingAndAPlaceFoundDrawsTheFirstPin()
        {
            // LogIn is used without ToHome, so no GPS fix is set; Locate then has no position and
            // shows no toast, yet a place search still draws the first marker.
            LogIn();
            Run("tap lvGetStarted");
            Menu("side_menu_location");
            Run("tap map_row_locate");
            Assert.Empty(Device.Toasts);
            Run("check map_setting_chk_live_location", "type map_search_bar_ev_search Dublin", "enter map_search_bar_ev_search");
            Assert.Empty(Device.OpenDialogs);
            Assert.Contains("marker #0 (53.3498,-6.2603)", Device.Screen());
        }

        [Fact]
        public void TheDistanceUnitIsSavedOnLeavingShownOnTheProfileAndSentWithSearches()
        {
            ToHome();
            // Five near offers are found in kilometres; after the switch to miles the same radius
            // value finds six, which shows the unit goes with the search.
            Run("tap bt_main_see_all_near_offers");
            Assert.Equal("(5)", Device.TextOf("tvSectionCount1"));
            Run("back");
            Menu("side_menu_profile");
            Assert.Equal("Kilometers", Device.TextOf("tvDistanceUnit"));
            // Picking miles closes the unit page and returns straight to Home, where the profile
            // field and the saved setting both read Miles.
            Run("tap lvDistanceUnit", "tap distances_row_miles");
            Assert.Equal("HomeActivity", Activity);
            Assert.Equal("Miles", Device.TextOf("tvDistanceUnit"));
            Assert.Equal(DistanceUnit.Miles, AppSetting.DistanceUnit);
            Menu("side_menu_dashboard");
            Run("tap bt_main_see_all_near_offers");
            Assert.Equal("(6)", Device.TextOf("tvSectionCount1"));
        }

        [Fact]
        public void InterestsUntickTheServersExclusionsAndSavingThemChangesSuggestedOffers()
        {
            ToHome(Ben, "lighthouse9");
            // Ben starts with the shoes offer among the suggested offers; the interests page shows
            // the server's exclusions unticked and Shoes ticked.
            Assert.Contains("Second pair of shoes half price", Between("tv_main_suggested_offers_count", "bt_main_see_all_suggested_offers"));
            Menu("side_menu_categories");
            Assert.Equal("SAVE INTERESTS", Device.TextOf("tvAction"));
            Assert.False(Ticked("Dentist") || Ticked("Florist") || Ticked("Pets"));
            Assert.True(Ticked("Shoes"));
            // Grid item 10 unticks Shoes; saving sends the whole exclusion list, which grows from
            // three ids to four, and the shoes offer leaves the suggestions.
            Run("item gridCategories 10", "tap lvActionBar");
            Assert.False(Ticked("Shoes"));
            Assert.Equal(new[] { 110, 115, 117, 126 }, Member(Ben).ExcludedCategories.OrderBy(x => x));
            Menu("side_menu_dashboard");
            Assert.DoesNotContain("Second pair of shoes half price", Between("tv_main_suggested_offers_count", "bt_main_see_all_suggested_offers"));
        }

        [Fact]
        public void TickingTheOnlyExcludedInterestSavesNoExclusionsAndBringsItsOffersBack()
        {
            // The server is seeded with Shoes as the only exclusion; ticking item 10 clears it, so
            // an empty list is saved and the shoes offer returns.
            Member(Ben).ExcludedCategories = new System.Collections.Generic.List<int> { (int)CategoryType.Shoes };
            ToHome(Ben, "lighthouse9");
            Assert.DoesNotContain("Second pair of shoes half price", Between("tv_main_suggested_offers_count", "bt_main_see_all_suggested_offers"));
            Menu("side_menu_categories");
            Run("item gridCategories 10", "tap lvActionBar");
            Assert.Empty(Member(Ben).ExcludedCategories);
            Menu("side_menu_dashboard");
            Assert.Contains("Second pair of shoes half price", Between("tv_main_suggested_offers_count", "bt_main_see_all_suggested_offers"));
        }

        [Fact]
        public void InterestsOfflineShowTheOfflineMessageAndSaveNothing()
        {
            ToHome(Ben, "lighthouse9");
            Run("network off");
            Menu("side_menu_categories");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            // Opening interests offline fails at once, so the page is reopened online to load the
            // grid; the network then drops before saving, and the server keeps its seeded list in
            // its order 117, 115, 126.
            Run("dialog OK", "network on", "tap lvMenuButton", "tap side_menu_dashboard", "tap lv_main_title_menu", "tap side_menu_categories", "item gridCategories 10", "network off");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Alert("tap lvActionBar"));
            Assert.Equal(new[] { 117, 115, 126 }, Member(Ben).ExcludedCategories);
        }

        [Fact]
        public void TheSettingsPageShowsTheUnitAndOpensUnitsAndInterests()
        {
            ToHome();
            Menu("side_menu_settings");
            // The settings page reads the same saved unit and changes it in place, without leaving
            // the page.
            Assert.Equal("Kilometers", Device.TextOf("tv_distance_unit"));
            Run("tap lv_distances", "tap distances_row_miles");
            Assert.Equal("Miles", Device.TextOf("tv_distance_unit"));
            Run("tap lv_categories_interests");
            Assert.Equal("CategoryActivity", Activity);
            Assert.Equal("Your Interests", Device.TextOf("tvTitle"));
            // Unticking item 0 and saving leaves ArtCraft as the only exclusion for this account.
            Run("item gridCategories 0", "tap lvActionBar");
            Assert.Equal(new[] { (int)CategoryType.ArtCraft }, Member(Aoife).ExcludedCategories);
        }

        [Fact]
        public void YourAccountSavesTheChangeAndTheServerKeepsIt()
        {
            ToHome();
            Menu("side_menu_profile");
            // For this account the profile shows the Aercode field and hides evPostcode.
            Assert.Equal("Aoife", Device.TextOf("evFirstName"));
            Assert.Equal("BT1 1AA", Device.TextOf("evAercode"));
            Assert.False(Device.FindView("evPostcode").IsShown);
            Assert.Equal("028 9000 0101", Device.TextOf("evTelephone"));
            Assert.Equal("310000101", Device.TextOf("tvCardNumber"));
            // The first name typed in lower case is stored capitalised, and the password sent with
            // the account is unchanged; a restart reloads the edited values.
            Run("type evFirstName siobhan", "type evCity Lisburn", "type evAercode BT27 4AB", "tap lvActionButton");
            var member = Member(Aoife).Member;
            Assert.Equal(("Siobhan", "Lisburn", "BT27 4AB", "shamrock7"), (member.Firstname, member.City, member.PostCode, member.Password));

            Restart();
            Menu("side_menu_profile");
            Assert.Equal("Siobhan", Device.TextOf("evFirstName"));
            Assert.Equal("Lisburn", Device.TextOf("evCity"));
        }

        [Fact]
        public void YourAccountChecksTheNetworkThenTheServersAnswer()
        {
            ToHome();
            Menu("side_menu_profile");
            // The field checks before these are the sign-up form's (SignupJobTests).
            Run("type evEmail " + Ben, "network off");
            // Offline is reported before the server is asked; online, the server refuses an email
            // that Ben's account already holds, and the stored email stays as it was.
            Assert.Equal(Constants.MESSAGE_OFFLINE, Alert("tap lvActionButton"));
            Run("network on");
            Assert.Equal("A member with this email address already exists.", Alert("tap lvActionButton"));
            Assert.Equal(Aoife, Member(Aoife).Member.Email);
        }

        [Fact]
        public void ANewPasswordIsSavedWithTheAccountAndLogsIn()
        {
            ToHome();
            Menu("side_menu_profile");
            // The reset page only fills the profile form's password; lvActionButton saves it with
            // the account, and a fresh login with it reaches the tour.
            Run("tap lvResetPassword", "type evPassword emerald99", "type evConfirmPassword emerald99", "tap btnReset");
            Assert.Equal("HomeActivity", Activity);
            Assert.Equal("emerald99", Device.TextOf("evPassword"));
            Run("tap lvActionButton");
            Assert.Equal("emerald99", Member(Aoife).Member.Password);
            Menu("side_menu_logout");
            Run("dialog Yes", "type ev_email " + Aoife, "type ev_password emerald99", "tap btn_login");
            Assert.Equal("TourActivity", Activity);
        }

        [Fact]
        public void ANewPasswordIsCheckedAndBackKeepsTheOldOne()
        {
            ToHome();
            Menu("side_menu_profile");
            Run("tap lvResetPassword");
            // Reset checks run in order: empty, then too short with six characters, then a
            // mismatch; back leaves the old password in the form.
            Assert.Equal(Constants.MESSAGE_EMPTY_PASSWORD, Alert("tap btnReset"));
            Run("type evPassword sixsix", "type evConfirmPassword sixsix");
            Assert.Equal(Constants.MESSAGE_PASSWORD_SHORT, Alert("tap btnReset"));
            Run("type evPassword seven77", "type evConfirmPassword seven78");
            Assert.Equal(Constants.MESSAGE_WRONG_MATCH_PASSWORD, Alert("tap btnReset"));
            Run("back");
            Assert.Equal("HomeActivity", Activity);
            Assert.Equal("shamrock7", Device.TextOf("evPassword"));
        }

        [Fact]
        public void ContactUsIsPrefilledSendsTheMessageAndClearsTheForm()
        {
            ToHome();
            Menu("side_menu_contact");
            // The form is prefilled from the member's name, email and telephone.
            Assert.Equal("Aoife Kelly", Device.TextOf("contact_contact_us_ev_name"));
            Assert.Equal(Aoife, Device.TextOf("contact_contact_us_ev_email"));
            Assert.Equal("028 9000 0101", Device.TextOf("contact_contact_us_ev_telephone"));
            Run("type contact_contact_us_ev_comment Love the cinema offer", "tap contact_contact_us_row_send");
            Assert.Equal("Thanks for contacting us! We will get in touch with you shortly.", Dialog);
            var sent = ClubServerHost.Store.ContactMessages.Single();
            // The message is stored with the member's id; the form keeps its values while the
            // thanks dialog is open and is cleared only when the dialog is dismissed.
            Assert.Equal(("Aoife Kelly", Aoife, "028 9000 0101", "Love the cinema offer", "a1000000-0000-0000-0000-000000000001"), (sent.Name, sent.Email, sent.Telephone, sent.Message, sent.MemberId));
            Assert.Equal("Aoife Kelly", Device.TextOf("contact_contact_us_ev_name"));
            Run("dialog OK");
            Assert.Equal("", Device.TextOf("contact_contact_us_ev_name") + Device.TextOf("contact_contact_us_ev_email") + Device.TextOf("contact_contact_us_ev_comment"));
        }

        [Fact]
        public void ContactUsChecksTheEmailNameAndMessageThenTheNetwork()
        {
            ToHome();
            Menu("side_menu_contact");
            // A value of spaces counts as empty. The order of checks is: empty email before empty
            // name, then email format, then name, message and finally the network.
            Run("type contact_contact_us_ev_email  ", "type contact_contact_us_ev_name  ");
            Assert.Equal(Constants.MESSAGE_EMPTY_EMAIL, Alert("tap contact_contact_us_row_send"));
            Run("type contact_contact_us_ev_email aoife@example");
            Assert.Equal(Constants.MESSAGE_WRONG_EMAIL, Alert("tap contact_contact_us_row_send"));
            Run("type contact_contact_us_ev_email " + Aoife);
            Assert.Equal(Constants.MESSAGE_EMPTY_NAME, Alert("tap contact_contact_us_row_send"));
            Run("type contact_contact_us_ev_name Aoife");
            Assert.Equal(Constants.MESSAGE_EMPTY_MESSAGE, Alert("tap contact_contact_us_row_send"));
            Run("type contact_contact_us_ev_comment Hello", "network off");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Alert("tap contact_contact_us_row_send"));
            // An offline send leaves the server's message list empty.
            Assert.Empty(ClubServerHost.Store.ContactMessages);
            ClubServerHost.Store.ContactMessages = null;    // the server fails the request
            Run("network on");
            // When the server fails the request, the app shows the network error and takes down
            // its loading indicator.
            Assert.Equal(Constants.MESSAGE_NETWORK_ERROR, Alert("tap contact_contact_us_row_send"));
            Assert.Null(Device.Loading);
        }

        [Fact]
        public void ASuggestedVenueReachesTheServerAndTheFormClears()
        {
            ToHome();
            Menu("side_menu_suggest");
            Run("type contact_suggest_venue_ev_venue_name The Crown Bar", "type contact_suggest_venue_ev_venue_location Great Victoria Street, Belfast",
                "type contact_suggest_venue_ev_message Lovely old pub", "tap contact_suggest_venue_row_send");
            Assert.Equal("Thank you, your suggestion has been sent!", Dialog);
            var sent = ClubServerHost.Store.VenueSuggestions.Single();
            // The suggestion is stored with an empty telephone and the member's id.
            Assert.Equal(("The Crown Bar", "Great Victoria Street, Belfast", "Lovely old pub", "", "a1000000-0000-0000-0000-000000000001"),
                (sent.SuggestedVenue, sent.Location, sent.Message, sent.Telephone, sent.MemberId));
            Run("dialog OK");
            Assert.Equal("", Device.TextOf("contact_suggest_venue_ev_venue_name") + Device.TextOf("contact_suggest_venue_ev_venue_location") + Device.TextOf("contact_suggest_venue_ev_message"));
        }

        [Fact]
        public void ASuggestionNeedsAVenueNameAndLocationThenTheNetwork()
        {
            ToHome();
            Menu("side_menu_suggest");
            Run("type contact_suggest_venue_ev_venue_name  ");
            // Venue name is checked before location, and both before the network; an offline send
            // stores nothing.
            Assert.Equal(Constants.MESSAGE_EMPTY_VENUE_NAME, Alert("tap contact_suggest_venue_row_send"));
            Run("type contact_suggest_venue_ev_venue_name The Crown Bar");
            Assert.Equal(Constants.MESSAGE_EMPTY_VENUE_LOCATION, Alert("tap contact_suggest_venue_row_send"));
            Run("type contact_suggest_venue_ev_venue_location Belfast", "network off");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Alert("tap contact_suggest_venue_row_send"));
            Assert.Empty(ClubServerHost.Store.VenueSuggestions);
            ClubServerHost.Store.VenueSuggestions = null;    // the server fails the request
            Run("network on");
            Assert.Equal(Constants.MESSAGE_NETWORK_ERROR, Alert("tap contact_suggest_venue_row_send"));
            // As with contact, a failed request ends with the network error and no loading
            // indicator.
            Assert.Null(Device.Loading);
        }

        [Fact]
        public void EachHelpRowOpensItsPage()
        {
            ToHome();
            Menu("side_menu_help_contact");
            // Each help row opens HelpDetailActivity with its title and loads the matching HTML
            // asset; back returns to the help page before the next row is tapped.
            foreach (var (row, title, file) in new[] { ("lv_how_to_use", "How to Use", "how_to_use"), ("lv_faqs", "FAQs", "faqs"), ("lv_about", "About", "about_us"),
                ("lv_privacy_policy", "Privacy Policy", "privacy_policy"), ("lv_terms_conditions", "Terms & Conditions", "terms_conditions") })
            {
                Run("tap " + row);
                Assert.Equal("HelpDetailActivity", Activity);
                Assert.Equal(title, Device.TextOf("tv_title"));
                Assert.Equal("file:///android_asset/Htmls/" + file + ".htm", Device.FindView<Android.Webkit.WebView>("webview").Url);
                Assert.Contains("\n  " + title + "\n", Device.Screen());
                Run("back");
            }
        }
    }
}
