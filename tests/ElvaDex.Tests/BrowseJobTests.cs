/*
 * Drives the Home dashboard and the offer lists built from it through scripted device commands,
 * checking what the screen shows against a club server store seeded with Galway offers. Home logs
 * the first stored member in at an optional location and reaches the dashboard. Titles and Shown
 * read the device's screen dump and view visibility. Tests change the shared member record or
 * offers in the store, then refresh or restart screens to check that the lists follow. Carousel
 * tests poll with short waits, up to a bound, because the pager slides on a timer.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ClubServer;
using ClubWebApi;
using Xunit;

namespace ElvaDex.Tests
{
    /// <summary>
    /// Home dashboard, search, categories, see-all lists, map and favourites, on the Galway offers (70-79) of data.json.
    /// </summary>
    public class BrowseJobTests : DeviceTest
    {
        /// <summary>
        /// This Run command sets the device location, which decides the near-offer lists and the
        /// map camera.
        /// </summary>
        const string Galway = "gps 53.272 -9.056";

        public BrowseJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Tests change this stored member, for example its exclusions and favourites, to alter
        /// what the server sends back.
        /// </summary>
        MemberRecord Aoife => ClubServerHost.Store.Members[0];

        /// <summary>Logs Aoife in (at the device location given) and passes the tour to Home.</summary>
        void Home(string gps = Galway)
        {
            // Passing null logs in with no location set, so a test can set one later, as the
            // see-all test does.
            if (gps != null)
                Run(gps);
            LogIn();
            Run("tap lvGetStarted");
            Assert.Equal("HomeActivity", Activity);
        }

        /// <summary>The texts of the views with id <paramref name="label"/> shown inside the view with id <paramref name="id"/>.</summary>
        string[] Titles(string id, string label)
        {
            // Screen gives one line per view, and indentation shows nesting.
            var lines = Device.Screen().Split('\n');
            // Finds the first line whose trimmed text begins with the id and a space. If it is
            // missing, the result is empty.
            int i = Array.FindIndex(lines, l => l.TrimStart().StartsWith(id + " "));
            if (i < 0) return new string[0];
            int indent = lines[i].Length - lines[i].TrimStart().Length;
            // The block is every following line indented deeper than the id's line. For an id at
            // indent 4, the block stops at the next line with indent 4 or less.
            var block = lines.Skip(i + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent);
            // Only lines reading exactly label TextView "text" count, and the text between the
            // quotes is captured in screen order. The label goes into the pattern unescaped.
            return block.Select(l => Regex.Match(l, "^ *" + label + " TextView \"(.*)\"$")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>
        /// A missing view counts as not shown.
        /// </summary>
        bool Shown(string id) => Device.Ui(() => Device.FindView(id)?.IsShown == true);

        [Fact]
        public void HomeShowsTheDashboardAroundTheDeviceAndPullToRefreshReloadsIt()
        {
            // The hour is read before logging in so the expected greeting uses the same clock as
            // the app.
            var hour = DateTime.Now.Hour;
            Home();
            Assert.Contains("pi_main_featured PageIndicator ●○○○", Device.Screen());
            // The pager has six pages for four dots, and the first two offers appear again after
            // the last card.
            Assert.Equal(new[] { "10% off laptops online", "15% off pet food", "2-for-1 cinema tickets", "Two nights for the price of one", "10% off laptops online", "15% off pet food" },
                Titles("vp_main_featured", "tv_offers_cell_title"));
            Assert.Equal(new[] { "Half-price surf lesson", "Free wetsuit hire for a week", "20% off board games" }, Titles("grid_main_near_offers", "tv_offers_cell_title"));
            Assert.Equal(new[] { "Half-price surf lesson", "Free wetsuit hire for a week", "20% off board games", "3 for 2 on jigsaw puzzles" },
                Titles("grid_main_suggested_offers", "tv_offers_cell_title"));
            Assert.Equal(new[] { "Two nights for the price of one", "15% off full-price clothing" }, Titles("grid_main_favourites", "tv_offers_cell_title"));
            // Hours 6–11 give this morning, 17–23 give this evening, and anything else, including
            // 0–5, gives today.
            var band = hour >= 6 && hour < 12 ? "this morning" : hour >= 17 ? "this evening" : "today";
            Assert.Equal("What are you looking for " + band + " Aoife?", Device.FindView<Android.Widget.EditText>("ev_offers_search_bar").Hint);
            Assert.True(Shown("lv_main_notification"));
            Assert.Equal(3, ElvaDexManager.ReadNotifications().Count);

            // Deactivating offer 70 and adding a notification only shows up after the pull to
            // refresh.
            ClubServerHost.Store.Offers.Single(x => x.OfferId == 70).Active = false;
            ClubServerHost.Store.Notifications.Add(new CM_Notifications { Id = 70, Subject = "Surf season", Message = "New lessons in Galway.", Created = DateTime.Now });
            Run("swipe srl_offers");
            // The first near offer drops out, and the fourth nearest moves up to fill three slots.
            Assert.Equal(new[] { "Free wetsuit hire for a week", "20% off board games", "3 for 2 on jigsaw puzzles" }, Titles("grid_main_near_offers", "tv_offers_cell_title"));
            Assert.Equal(new[] { "New: two nights for one", "Summer offers", "Rate your offers", "Surf season" }, ElvaDexManager.ReadNotifications().Select(x => x.Subject));
        }

        [Fact]
        public void CarouselSlidesOnItsOwnAndWrapsAroundToTheFirstCard()
        {
            Home();
            // Page 4 is the last of the four cards, so the fourth dot is active.
            Run("page vp_main_featured 4");
            Assert.Contains("pi_main_featured PageIndicator ○○○●", Device.Screen());
            var pager = Device.FindView<Android.Support.V4.View.ViewPager>("vp_main_featured");
            // The timer's slide moves to the copy of the first card (5), which then jumps to the first card (1).
            for (int waited = 0; Device.Ui(() => pager.CurrentItem) >= 4 && waited < 7000; waited += 100)
                Run("wait 100");
            Assert.Equal(1, Device.Ui(() => pager.CurrentItem));
            Assert.Contains("pi_main_featured PageIndicator ●○○○", Device.Screen());
        }

        [Fact]
        public void SuggestedLeavesOutTheMembersExcludedCategories()
        {
            // Excluding category 101 replaces all four suggestions with two offers from other
            // categories.
            Aoife.ExcludedCategories.Add(101);
            Home();
            Assert.Equal(new[] { "Signed first editions at member prices", "Free coffee with any paperback" }, Titles("grid_main_suggested_offers", "tv_offers_cell_title"));
        }

        [Fact]
        public void PullToRefreshOfflineAlertsAndKeepsTheLists()
        {
            Home();
            Run("network off", "swipe srl_offers");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            // The offline refresh keeps the count and rows of the last good load.
            Assert.Equal("(3)", Device.TextOf("tv_main_near_offers_count"));
            Assert.Equal("Half-price surf lesson", Titles("grid_main_near_offers", "tv_offers_cell_title")[0]);
        }

        [Fact]
        public void SearchFromHomeListsTheMatchesOrSaysNothingWasFound()
        {
            Home();
            // An empty search stays on Home.
            Run("enter ev_offers_search_bar");
            Assert.Equal("HomeActivity", Activity);

            Run("type ev_offers_search_bar surf", "enter ev_offers_search_bar");
            Assert.Equal("OffersActivity", Activity);
            Assert.Equal("Searched Offers with \"surf\"", Device.TextOf("tvSectionTitle1"));
            Assert.Equal("(2)", Device.TextOf("tvSectionCount1"));
            Assert.Equal(new[] { "Half-price surf lesson", "Free wetsuit hire for a week" }, Titles("listviewOffers", "lblOfferName"));

            Run("back", "type ev_offers_search_bar kayak", "enter ev_offers_search_bar");
            Assert.Equal("NoSearchResultActivity", Activity);
            Assert.Equal("Oh no! Sorry Aoife - We were unable to find any ElvaDex discounts for \"kayak\"", Device.TextOf("tvTitle"));
        }

        [Fact]
        public void CategoriesOpenTheirOffersAndAPickInsideTheOffersIsUsed()
        {
            Home();
            Run("tap rv_main_category");
            Assert.Equal("CategoryActivity", Activity);
            // The expected text spans two lines, so the title must come straight after the icon
            // and be indented inside the same cell.
            Assert.Contains("ivIcon ImageView img=large_icon_recreation_hobby\n        tv_title TextView \"Recreation & Hobbies\"", Device.Screen());

            // Grid items are picked by position: 14 is Recreation & Hobbies, 16 is Services and 0
            // is All Offers, which holds all 22 offers.
            Run("item gridCategories 14");
            Assert.Equal("OffersActivity", Activity);
            Assert.Equal("Recreation & Hobbies", Device.TextOf("tvSectionTitle1"));
            Assert.Equal("(7)", Device.TextOf("tvSectionCount1"));

            Run("tap lvNavCategory", "item gridCategories 16");
            Assert.Equal("Services", Device.TextOf("tvSectionTitle1"));
            Assert.Equal(new[] { "£20 off a full service", "Free tyre safety check" }, Titles("listviewOffers", "lblOfferName"));
            var pager = Device.FindView<Android.Support.V4.View.ViewPager>("vpFeatured");    // the carousel slides one card a tick
            // Waits while the category carousel is still on item 1, then expects item 2, one slide
            // further.
            for (int waited = 0; Device.Ui(() => pager.CurrentItem) == 1 && waited < 7000; waited += 100)
                Run("wait 100");
            Assert.Equal(2, Device.Ui(() => pager.CurrentItem));

            Run("tap lvNavCategory", "item gridCategories 0");
            Assert.Equal("OffersActivity", Activity);
            Assert.Equal("All Offers", Device.TextOf("tvSectionTitle1"));
            Assert.Equal("(22)", Device.TextOf("tvSectionCount1"));
        }

        [Fact]
        public void CategoryKeywordsAndPromptComeFromTheDisplayData()
        {
            Home();
            Run("tap rv_main_category", "item gridCategories 11");
            Assert.Equal("Home & Lifestyle", Device.TextOf("tvSectionTitle1"));
            Assert.Equal(new[] { "10% off garden plants", "Spring bulb bundle for £5", "20% off bouquets by phone", "20% off homewares", "15% off pet food" },
                Titles("listviewOffers", "lblOfferName"));

            Run("tap lvNavCategory", "item gridCategories 2");
            // The search hint comes from the category's display data and includes the member's
            // first name.
            Assert.Equal("Fancy a film Aoife?", Device.FindView<Android.Widget.EditText>("evSearch").Hint);
            Assert.Equal(new[] { "2-for-1 cinema tickets" }, Titles("listviewOffers", "lblOfferName"));
        }

        [Fact]
        public void SeeAllListsShowTheirOffersAndLoadMoreRowsAtTheEnd()
        {
            // New offers are listed without a location, so all 22 are counted but only 20 rows
            // load at first.
            Home(null);
            Run("tap bt_main_see_all_new_offers");
            Assert.Equal("New Offers", Device.TextOf("tvSectionTitle1"));
            Assert.Equal("(22)", Device.TextOf("tvSectionCount1"));
            Assert.Equal(20, Titles("listviewOffers", "lblOfferName").Length);
            Run("scroll svContent 100000");
            // After scrolling to the end, rows from index 19 on are the 20th to 22nd offers.
            Assert.Equal(new[] { "Free tyre safety check", "10% off garden plants", "Spring bulb bundle for £5" }, Titles("listviewOffers", "lblOfferName").Skip(19));

            // After offer 79 is deactivated, a refresh shows the new count of 21 but reloads only
            // the first 20 rows.
            ClubServerHost.Store.Offers.Single(x => x.OfferId == 79).Active = false;
            Run("swipe srlOffers");
            Assert.Equal("(21)", Device.TextOf("tvSectionCount1"));
            Assert.Equal(20, Titles("listviewOffers", "lblOfferName").Length);

            // The location is set only now, so the near list is fetched around Galway: six offers,
            // nearest first.
            Run("back", Galway, "tap bt_main_see_all_near_offers");
            Assert.Equal("Offers Near You", Device.TextOf("tvSectionTitle1"));
            Assert.Equal(new[] { "Half-price surf lesson", "Free wetsuit hire for a week", "20% off board games", "3 for 2 on jigsaw puzzles", "Signed first editions at member prices", "Free coffee with any paperback" },
                Titles("listviewOffers", "lblOfferName"));

            Run("back", "tap bt_main_see_all_suggested_offers");
            Assert.Equal("Suggested Offers for You", Device.TextOf("tvSectionTitle1"));
            Assert.Equal("(4)", Device.TextOf("tvSectionCount1"));
        }

        [Fact]
        public void MapShowsAMarkerPerOfferAndItsCalloutOpensTheOffer()
        {
            Home();
            Run("tap bt_main_see_all_near_offers", "tap tvListViewMode");
            // The top margin is checked in pixels.
            Assert.Equal(180, Device.Ui(() => ((Android.Widget.RelativeLayout.LayoutParams)Device.FindView("lvMapPane").LayoutParameters).TopMargin));    // 60dp: over the carousel
            var screen = Device.Screen();
            Assert.Contains("mapView MapView camera=(53.275,-9.05) zoom=14", screen);
            // One marker for each of the six near offers.
            Assert.Equal(6, Regex.Matches(screen, "marker #\\d").Count);

            // Tapping marker 2 opens a callout showing the third near offer.
            Run("marker 2");   // the callout's favourite toggle: FavouriteJobTests
            Assert.Equal("20% off board games", Device.TextOf("tvTitle"));

            Run("tap calloutView");
            Assert.Equal("OfferDetailActivity", Activity);
            Run("back", "tap tvMapViewMode");
            // Switching back to list mode hides the map view.
            Assert.False(Shown("mapView"));
        }

        [Fact]
        public void MapOfOneOfferCentresOnItAndSpansTheRadius()
        {
            Home();
            Run("type ev_offers_search_bar jigsaw", "enter ev_offers_search_bar", "tap tvListViewMode");
            // With a single result, the camera centres on that offer at zoom 12 instead of 14, and
            // its marker is #0.
            Assert.Contains("mapView MapView camera=(53.276,-9.048) zoom=12\n    marker #0 (53.276,-9.048) \"0\"", Device.Screen());
        }

        [Fact]
        public void FavouritesListShowsTheCachedFavouritesAndOpensThem()
        {
            Home();
            // Favouriting the first surf result adds it to the two favourites the member already
            // had.
            Run("type ev_offers_search_bar surf", "enter ev_offers_search_bar", "tap btnFavourite 0", "back", "tap bt_main_see_all_favourites");
            Assert.Equal("FavouritesActivity", Activity);
            // The favourites list places the new favourite between the two existing ones.
            Assert.Equal(new[] { "Two nights for the price of one", "Half-price surf lesson", "15% off full-price clothing" }, Titles("listview_offers", "lblOfferName"));

            Run("tap btnDetails 2");
            Assert.Equal("OfferDetailActivity", Activity);
            // The offer opened from row 2 is read from OfferDetailActivity's static
            // ShortOfferData.
            Assert.Equal("15% off full-price clothing", ElvaDex.Droid.OfferDetailActivity.ShortOfferData.OfferName);

            // Each tap on row 0 removes the top favourite and the next one moves up. Three taps
            // empty the list, which shows the empty notice and clears the stored member's
            // favourites.
            Run("back", "back", "tap lv_main_title_menu", "tap side_menu_favourites", "tap btnFavourite 0", "tap btnFavourite 0", "tap btnFavourite 0");
            Assert.True(Shown("tv_empty_notice"));
            Assert.Empty(Aoife.Favourites);
        }
    }
}
