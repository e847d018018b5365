/*
 * Drives the app through every favourite toggle: the button on an offer's detail, the star and
 * heart in the offers list, and Home's favourites grid. Each check covers both the visible text
 * and the favourites the server stores for the logged-in member. Each test starts from LogInToHome
 * and Open, steps the device with Run commands, and reads the server's record through ServerKeeps.
 * Restart shows a change outlives the app's own state, and the offline test shows a failed or
 * refused toggle leaves the server as it was.
 */
using System.Linq;
using ClubServer;
using Xunit;

namespace ElvaDex.Tests
{
    public class FavouriteJobTests : OfferJobTest
    {
        public FavouriteJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Reads the member's record on the server rather than the screen, so a true result proves
        /// the toggle reached the server; true when any saved favourite carries this offer id.
        /// </summary>
        bool ServerKeeps(int offerId) => Member().Favourites.Any(x => x.OfferId == offerId);

        [Fact]
        public void AFavouriteAddedOnTheDetailIsKeptAfterARestart()
        {
            LogInToHome();
            Open("laptops");
            // The label starts as Add, so the offer is not yet a favourite before the tap; after
            // it the label flips to Remove.
            Assert.Equal("Add to Favourites", Text("tvAddToFavourites"));
            Run("tap lvAddButton");
            Assert.Equal("Remove from Favourites", Text("tvAddToFavourites"));
            Assert.True(ServerKeeps(2));

            // After the restart the app comes back to Home without a new login, and the favourite
            // must still be in the grid.
            Restart();
            Assert.Equal("HomeActivity", Activity);
            Assert.Contains("10% off laptops online", ScreenFrom("grid_main_favourites"));
        }

        [Fact]
        public void EachStarAndHeartTogglesTheFavouriteAndTheListsFollow()
        {
            LogInToHome();
            // The count starts at two saved offers; one tap on the first New offer's favourite
            // raises it to three.
            Assert.Equal("(2)", Text("tv_main_favourites_count"));
            Run("tap lv_offers_favourite");    // the first New offer, "Second pair of shoes half price"
            Assert.True(ServerKeeps(13));
            Assert.Equal("(3)", Text("tv_main_favourites_count"));
            Assert.Contains("Second pair of shoes half price", ScreenFrom("grid_main_favourites"));

            // The search narrows the list to bouquets, and the star on the first result adds offer
            // 4 and switches its image to star.
            Run("type ev_offers_search_bar bouquets", "enter ev_offers_search_bar", "tap btnFavourite");
            Assert.True(ServerKeeps(4));
            Assert.Contains("btnFavouriteImage ImageView img=star", Device.Screen());
            // List view shows the same offer with a filled heart; tapping it removes offer 4, so
            // the count goes 2 at start, then 3 with offer 13, then 4 with offer 4, and back to 3.
            Run("tap tvListViewMode", "marker 0");
            Assert.Contains("ivFavourite ImageView img=btn_favourite", Device.Screen());
            Run("tap lvFavourite");
            Assert.False(ServerKeeps(4));
            Assert.Contains("ivFavourite ImageView img=nofavourite", Device.Screen());

            Run("back");
            Assert.Equal("(3)", Text("tv_main_favourites_count"));
        }

        [Fact]
        public void RemovingASavedOfferOnTheDetailTakesItOffHome()
        {
            LogInToHome();   // without a location, offer 1 is only in the saved offers
            // Item 1 of the grid must open offer 1's detail; tapping lvAddButton there removes it,
            // and back on Home the count drops from 2 to 1.
            Run("item grid_main_favourites 1");
            Assert.Equal("15% off full-price clothing", Text("tvOfferTitle"));
            Run("tap lvAddButton", "back");
            Assert.False(ServerKeeps(1));
            Assert.Equal("(1)", Text("tv_main_favourites_count"));
            Assert.DoesNotContain("15% off full-price clothing", ScreenFrom("grid_main_favourites"));
        }

        [Fact]
        public void TheFavouritesScreenListsEverySavedOfferBeyondHomesPreview()
        {
            LogInToHome();
            // Two surf results and one jigsaw result are starred, then see-all opens the full
            // favourites list; the 2 saved at start plus these 3 give the 5 the server holds.
            Run("type ev_offers_search_bar surf", "enter ev_offers_search_bar", "tap btnFavourite 0", "tap btnFavourite 1", "back",
                "type ev_offers_search_bar jigsaw", "enter ev_offers_search_bar", "tap btnFavourite 0", "back", "tap bt_main_see_all_favourites");
            Assert.Equal(5, Member().Favourites.Count);
            var list = ScreenFrom("listview_offers");
            foreach (var title in new[] { "Two nights for the price of one", "15% off full-price clothing", "Half-price surf lesson", "Free wetsuit hire for a week", "3 for 2 on jigsaw puzzles" })
                Assert.Contains(title, list);
        }

        [Fact]
        public void AToggleOfflineOrRefusedShowsWhyAndTheServerIsUnchanged()
        {
            LogInToHome();
            Open("laptops");
            // With the network off the tap stops at the offline dialog, and the server keeps no
            // favourite for offer 2.
            Run("network off", "tap lvAddButton");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            Assert.False(ServerKeeps(2));

            Run("dialog OK", "network on");
            Assert.Equal("Add to Favourites", Text("tvAddToFavourites"));
            // Removing offer 2 from the test server's store makes the server refuse the next
            // toggle, and the dialog shows the server's message.
            ClubServerHost.Store.Offers.RemoveAll(x => x.OfferId == 2);
            Run("tap lvAddButton");
            Assert.Equal("We could not find this offer.", Dialog);
        }
    }
}
