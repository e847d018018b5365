/*
 * Walks sign-up through its three steps and the card change from Your Account, checking the
 * screens, the club server store and AppSetting. Step 1 checks the card with the server and
 * carries its number and expiry forward. Step 2 validates the profile, looks up addresses and
 * registers the member, which links the card and logs the member in. Step 3 turns the chosen
 * categories into the excluded ones and leads to the tour. The Card helper reads the store's card
 * record, and StartProfile brings a test to the point where only the address is left.
 */
using System;
using System.Linq;
using ClubServer;
using ElvaDex.Droid;
using Xunit;

namespace ElvaDex.Tests
{
    /// <summary>Sign up in three steps (card, profile, interests) and change the card from Your Account.</summary>
    public class SignupJobTests : DeviceTest
    {
        public SignupJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Single throws unless exactly one card in the store has this number.
        /// </summary>
        static CardRecord Card(string number) => ClubServerHost.Store.Cards.Single(x => x.CardNumber == number);

        /// <summary>From Welcome, passes step 1 with a free card and fills the profile up to the postcode.</summary>
        void StartProfile(string email = "niamh.oneill@example.com")
        {
            Run("tap btn_signup");
            TypeCard("310000662");
            // The email can be overridden so that a test can reach the server's duplicate-email
            // refusal.
            Run("tap ll_continue", "type evFirstName niamh", "type evSurname o'neill", "type evEmail " + email,
                "type evPassword abc1234", "type evConfirmPassword abc1234");
        }

        [Fact]
        public void Step1ValidCardMovesToStep2WithItsExpiry()
        {
            Run("tap btn_signup");
            Assert.Equal("Step 1 of 3", Device.TextOf("tv_step"));
            // Three digits fill the first segment and focus moves on to et_card1 by itself.
            Run("type et_card0 310");
            Assert.True(Device.Ui(() => Device.FindView("et_card1").IsFocused));
            TypeCard("310000662");
            Run("tap ll_continue");

            Assert.Equal("Step 2 of 3", Device.TextOf("tv_step"));
            var signup = (SignupActivity)Device.CurrentActivity;
            Assert.Equal("310000662", signup.CardNumber);
            // The expiry comes from the server's card record and is shown as month and year: 30
            // June 2031 gives "06 / 2031".
            Assert.Equal(new DateTime(2031, 6, 30), signup.CardExpiry);
            Assert.Equal("06 / 2031", Device.TextOf("tvCardExpiry"));
        }

        [Fact]
        public void Step1RefusesAMissingSegmentAndACardTheServerRejects()
        {
            Run("tap btn_signup", "type et_card0 310", "tap ll_continue");
            // A missing segment gets the app's own message, while an unknown card gets the
            // server's wording.
            Assert.Equal(Constants.MESSAGE_WRONG_CARDNUMBER, Answer());

            TypeCard("310000999");
            Run("tap ll_continue");
            Assert.Equal("We do not recognise this card number. Please check it and try again.", Answer());

            TypeCard("310000662");
            Device.NetworkOn = false;
            // With the network off, even a valid card is not accepted and step 1 stays.
            Run("tap ll_continue");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Answer());
            Assert.Equal("Step 1 of 3", Device.TextOf("tv_step"));
        }

        [Fact]
        public void Step2RegistersTheMemberWithTheChosenAddress()
        {
            StartProfile();
            // Item 2 picks the third address the lookup offered, which fills the four address
            // fields.
            Run("type evPostcode BT61 7BY", "tap tvFindAddress", "item spnPostcode 2");
            Assert.Equal("5 Scotch Street", Device.TextOf("evAddressLine1"));
            Assert.Equal("Flat 2", Device.TextOf("evAddressLine2"));
            Assert.Equal("Armagh", Device.TextOf("evCity"));
            Assert.Equal("County Armagh", Device.TextOf("evCounty"));
            // The birthday is typed as yyyy-MM-dd and shown as dd/MM/yyyy; gender item 1 shows as
            // Female.
            Run("tap lvBirthday", "dialog type 1990-05-17", "dialog OK", "item spnGender 1", "type evTelephone 028 3700 0661");
            Assert.Equal("17/05/1990", Device.TextOf("tvBirthday"));
            Assert.Contains("tv_value TextView \"Female\"", Device.Screen());
            Run("tap lvActionButton");

            Assert.Equal("Step 3 of 3", Device.TextOf("tv_step"));
            var saved = Member("niamh.oneill@example.com").Member;
            // Only the first letter is capitalised: "o'neill" becomes "O'neill".
            Assert.Equal(("Niamh", "O'neill", "abc1234"), (saved.Firstname, saved.Surname, saved.Password));
            Assert.Equal(("5 Scotch Street", "Flat 2", "Armagh", "County Armagh", "BT61 7BY"), (saved.Address, saved.Address2, saved.City, saved.County, saved.PostCode));
            // The postcode tab saves country 1, Northern Ireland, along with the telephone.
            Assert.Equal((1, "Northern Ireland", "028 3700 0661"), (saved.CountryId, saved.CountryName, saved.ContactNumber));
            Assert.Equal(("310000662", new DateTime(2031, 6, 30), 1), (saved.CardNumber, saved.ExpiryDate, saved.SchemeId));
            Assert.Equal(saved.MemberId, Card("310000662").MemberId);
            Assert.NotNull(saved.MemberId);
            // After registering, AppSetting holds the new member's id, scheme and token and the
            // password, so step 3 runs as that member.
            Assert.Equal((saved.MemberId, saved.SchemeId, saved.TokenId), (AppSetting.Member.MemberId, AppSetting.Member.SchemeId, AppSetting.Member.TokenId));
            Assert.Equal("abc1234", AppSetting.Password);
        }

        [Fact]
        public void Step2ChecksItsFieldsInTheCodesOrder()
        {
            Run("tap btn_signup");
            TypeCard("310000662");
            Run("tap ll_continue", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_EMPTY_FIRSTNAME, Answer());
            Run("type evFirstName niamh", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_EMPTY_SURNAME, Answer());
            Run("type evSurname o'neill", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_EMPTY_EMAIL, Answer());
            Run("type evEmail niamh@", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_WRONG_EMAIL, Answer());
            Run("type evEmail niamh.oneill@example.com", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_EMPTY_PASSWORD, Answer());
            Run("type evPassword abc123", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_PASSWORD_SHORT, Answer());
            Run("type evPassword abc1234", "type evConfirmPassword abc1235", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_WRONG_MATCH_PASSWORD, Answer());
            Run("type evConfirmPassword abc1234", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_EMPTY_POSTCODE, Answer());
            // Offline is reported only once every field passes, and no member is stored.
            Device.NetworkOn = false;
            Run("type evPostcode BT61 7BY", "tap lvActionButton");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Answer());
            Assert.Equal("Step 2 of 3", Device.TextOf("tv_step"));
            Assert.Null(Member("niamh.oneill@example.com"));
        }

        [Fact]
        public void Step2CountryTabsAndAnUnknownPostcode()
        {
            StartProfile();
            Run("type evPostcode ZZ9 9ZZ", "tap tvFindAddress");
            // An unknown postcode gives this message and leaves the address lines open for manual
            // entry.
            Assert.Equal("Address not found, please enter it manually!", Answer());
            Assert.Contains("evAddressLine1 EditText", Device.Screen());

            // A single address is offered too, and picking it fills the lines.
            Run("type evPostcode BT7 1JR", "enter evPostcode", "item spnPostcode 0");
            Assert.Equal("60 Botanic Avenue", Device.TextOf("evAddressLine1"));

            // Republic of Ireland: no postcode lookup, the Eircode box instead; the address is cleared.
            Run("tap lvRepublicOfIreland");
            var screen = Device.Screen();
            Assert.DoesNotContain("evPostcode", screen);
            Assert.Contains("evAercode EditText hint=\"Enter Eircode\"", screen);
            Assert.Equal(("", ""), (Device.TextOf("evAddressLine1"), Device.TextOf("evCounty")));
            // County item 8 saves as "County Dublin", the Eircode is saved as PostCode and the
            // country becomes 2.
            Run("type evAddressLine1 7 Wicklow Street", "type evCity Dublin", "item spnCounty 8", "type evAercode D02 HF62", "tap lvActionButton");

            Assert.Equal("Step 3 of 3", Device.TextOf("tv_step"));
            var saved = Member("niamh.oneill@example.com").Member;
            Assert.Equal(("7 Wicklow Street", "Dublin", "County Dublin", "D02 HF62"), (saved.Address, saved.City, saved.County, saved.PostCode));
            Assert.Equal((2, "Republic of Ireland"), (saved.CountryId, saved.CountryName));
        }

        [Fact]
        public void Step2ShowsTheServersRefusalAndOfflineLookup()
        {
            StartProfile("ben.carter@example.com");
            // The offline lookup fails on its own; registering with an email already in the store
            // is then refused by the server.
            Device.NetworkOn = false;
            Run("type evPostcode BT61 7BY", "tap tvFindAddress");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Answer());
            Device.NetworkOn = true;
            Run("tap lvActionButton");
            Assert.Equal("A member with this email address already exists.", Answer());
            Assert.Equal("Step 2 of 3", Device.TextOf("tv_step"));
            // A refused sign-up leaves the card unlinked and nobody logged in.
            Assert.Null(Card("310000662").MemberId);
            Assert.Null(AppSetting.Member);
        }

        [Fact]
        public void Step3SavesTheInterestsAndTheNewMemberCanLogInAgain()
        {
            StartProfile();
            Run("type evPostcode BT61 7BY", "tap tvFindAddress", "tap lvActionButton");
            // Read directly, not through Device.Ui; the grid offers 28 categories.
            Assert.Equal(28, Device.FindView<Android.Widget.GridView>("gridCategories").Adapter.Count);
            // Tapping 6 twice turns it back off, leaving items 9 and 21 selected, hence two
            // ivSelected lines.
            Run("item gridCategories 6", "item gridCategories 9", "item gridCategories 21", "item gridCategories 6");
            Assert.Equal(2, Device.Screen().Split('\n').Count(x => x.Contains("ivSelected")));
            Run("tap lvActionBar");

            Assert.Equal("TourActivity", Activity);
            var record = Member("niamh.oneill@example.com");
            var subCategories = Enum.GetValues<Enums.CategoryType>().Where(ElvaDexManager.IsSubCategory).ToList();
            // Selected categories are kept, and every other sub-category is excluded. The test
            // expects the kept ones to be Electronics and Jewellery, and the exclusions to be
            // stored on the server record as ints and in AppSetting.
            var excluded = subCategories.Where(x => x != Enums.CategoryType.Electronics && x != Enums.CategoryType.Jewellery).ToList();
            Assert.Equal(excluded.Select(x => (int)x).OrderBy(x => x), record.ExcludedCategories.OrderBy(x => x));
            Assert.Equal(excluded.OrderBy(x => x), AppSetting.ExcludedSubCategories.OrderBy(x => x));
            Assert.Contains(ElvaDexManager.NewOfferList, x => x.OfferName == "20% off homewares");

            Run("tap lvGetStarted");
            Assert.Equal("HomeActivity", Activity);
            // The search hint ends with the new member's capitalised first name.
            Assert.EndsWith("Niamh?", Device.FindView<Android.Widget.EditText>("ev_offers_search_bar").Hint);
            Run("tap lv_main_title_menu", "tap side_menu_logout", "dialog Yes");
            Assert.Equal("LoginActivity", Activity);
            Run("type ev_email niamh.oneill@example.com", "type ev_password abc1234", "tap btn_login");
            // Logging in again with the sign-up password leads to the tour once more, as the same
            // member.
            Assert.Equal("TourActivity", Activity);
            Assert.Equal(record.Member.MemberId, AppSetting.Member.MemberId);
        }

        [Fact]
        public void ChangeCardFromYourAccountShowsTheNewCardAndExpiry()
        {
            LogIn("orla.quinn@example.com", "meadow66");
            Run("tap lvGetStarted", "tap lv_main_title_menu", "tap side_menu_profile");
            Assert.Equal(("360000660", "10 / 2027"), (Device.TextOf("tvCardNumber"), Device.TextOf("tvCardExpiry")));
            Run("tap lvConfigureCard");
            Assert.Equal("ValidateCardActivity", Activity);
            // The card screen opens with the current card's first three digits already in et_card0
            // and a validate label instead of continue.
            Assert.Equal(("360", "VALIDATE CARD"), (Device.TextOf("et_card0"), Device.TextOf("tv_action")));
            TypeCard("340000661");
            Run("tap ll_continue");

            Assert.Equal("HomeActivity", Activity);
            Assert.Equal(("340000661", "02 / 2032"), (Device.TextOf("tvCardNumber"), Device.TextOf("tvCardExpiry")));
            var saved = Member("orla.quinn@example.com").Member;
            // The new card brings its own leap-day expiry, shown as "02 / 2032", and scheme 4;
            // AppSetting's member gets the new expiry too.
            Assert.Equal(("340000661", new DateTime(2032, 2, 29), 4), (saved.CardNumber, saved.ExpiryDate, saved.SchemeId));
            Assert.Equal(saved.MemberId, Card("340000661").MemberId);
            Assert.Equal(new DateTime(2032, 2, 29), AppSetting.Member.ExpiryDate);
        }

        [Fact]
        public void ChangeCardRefusedOrLeftKeepsTheOldCard()
        {
            LogIn("orla.quinn@example.com", "meadow66");
            Run("tap lvGetStarted", "tap lv_main_title_menu", "tap side_menu_profile", "tap lvConfigureCard");
            TypeCard("320000201");
            Run("tap ll_continue");
            // A card already linked to another member is refused with the server's message. Going
            // back leaves the old card on screen and in the store.
            Assert.Equal("This card is already registered to a member.", Answer());
            Assert.Equal("ValidateCardActivity", Activity);
            Run("back");

            Assert.Equal("HomeActivity", Activity);
            Assert.Equal(("360000660", "10 / 2027"), (Device.TextOf("tvCardNumber"), Device.TextOf("tvCardExpiry")));
            Assert.Equal("360000660", Member("orla.quinn@example.com").Member.CardNumber);
            Assert.NotEqual(Member("orla.quinn@example.com").Member.MemberId, Card("320000201").MemberId);
        }
    }
}
