/*
 * Checks the offer detail page: what it shows from the server's offer, merchant and locations, the
 * intents its rows fire, its reviews and rating, and the visit it logs on the server. Some tests
 * change the test server's store first, clearing a location's coordinates or removing an offer.
 * These show the page falls back to another place, or shows an alert with no content and logs no
 * visit.
 */
using System.Linq;
using Android.Widget;
using ClubServer;
using Xunit;

namespace ElvaDex.Tests
{
    public class OfferDetailJobTests : OfferJobTest
    {
        public OfferDetailJobTests(ClubServerFixture server) : base(server) { }

        [Fact]
        public void DetailShowsTheOfferItsPlacesAndReviewsAndLogsTheView()
        {
            LogInToHome();
            Open("full-price clothing");

            Assert.Equal("15% off full-price clothing", Text("tvOfferTitle"));
            Assert.Equal("Threadline Clothing", Text("tvMerchantName"));
            Assert.Equal("Clothing", Text("tvSubCategory"));
            Assert.Equal("15% off in store", Text("tvDetails"));
            Assert.Contains("present your ElvaDex card", Text("tvRedemption"));
            // Four background images fill the pager, read through Device.Ui, and the indicator
            // shows the first of them as current.
            Assert.Equal(4, Device.Ui(() => Device.FindView<Android.Support.V4.View.ViewPager>("vpBkgnds").Adapter.Count));
            Assert.Contains("viewPageIndicator PageIndicator ●○", Device.Screen());

            // The terms are cut short until View Full is tapped; the label then reads View Less,
            // and the full text ends with its last clause.
            Assert.DoesNotContain("Subject to availability.", Text("tvTerms"));
            Run("tap tvTermsViewFull");
            Assert.Equal("View Less", Text("tvTermsViewFull"));
            Assert.EndsWith("Subject to availability.", Text("tvTerms"));

            // The first location, Belfast, is shown first; choosing spinner item 1 switches the
            // address, phone and map to Dublin, so the tel and geo intents use that location's
            // number and coordinates.
            Assert.Equal("This offer is also available at 2 other locations", Text("tvOtherLocationCount"));
            Assert.StartsWith("21 Donegall Place\nBelfast", Text("tvAddress"));
            Run("item spnLocations 1", "tap tvTelephone");
            Assert.StartsWith("48 Grafton Street\nDublin", Text("tvAddress"));
            Assert.Equal("android.intent.action.VIEW tel:+353 1 677 1001", Opened);
            Run("tap tvUrl");
            Assert.Equal("android.intent.action.VIEW https://threadline.example", Opened);
            Run("tap mapView");
            Assert.Equal("android.intent.action.VIEW geo:53.342,-6.26?q=53.342,-6.26", Opened);

            // Two published reviews, 5 and 4: the average shows 4.
            Assert.Equal(2, Device.Ui(() => Device.FindView<ListView>("listviewReviews").Adapter.Count));
            Assert.Equal(4, Device.Ui(() => Device.FindView<RatingBar>("ratingBar").Rating));
            // Opening the detail logs a view-only visit for offer 1 at location 1 on the server.
            var visit = Member().History.Last();
            Assert.True(visit.OfferId == 1 && visit.LocationId == 1 && visit.ViewOnly);
        }

        [Fact]
        public void AnOfferWhosePlaceHasNoCoordinatesShowsItsOtherPlace()
        {
            // With the Belfast location's coordinates cleared, the page skips it and shows the
            // Dublin address without any dialog.
            var belfast = ClubServerHost.Store.Merchants.Single(x => x.Id == 1).Locations.Single(x => x.Id == 1);
            belfast.Lat = belfast.Lng = null;
            LogInToHome();
            Open("full-price clothing");
            Assert.Empty(Device.OpenDialogs);
            Assert.True(Shown("lvContentPane"));
            Assert.StartsWith("48 Grafton Street\nDublin", Text("tvAddress"));
        }

        [Fact]
        public void ASearchFromTheDetailGoesBackToTheOffersList()
        {
            LogInToHome();
            Open("laptops");
            // A search typed on the detail page opens the offers list with that query and its
            // results.
            Run("type evSearch eye test", "enter evSearch");
            Assert.Equal("OffersActivity", Activity);
            Assert.Equal("Searched Offers with \"eye test\"", Text("tvSectionTitle1"));
            Assert.Equal("Free eye test", Text("lblOfferName"));
        }

        [Fact]
        public void DetailOfflineOrGoneShowsAnAlertAndNoContent()
        {
            LogInToHome();
            var visits = Member().History.Count;
            // Offline, the detail opens with the offline alert and its content pane hidden.
            Run("type ev_offers_search_bar laptops", "enter ev_offers_search_bar", "network off", "tap btnDetails");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            Assert.False(Shown("lvContentPane"));

            Run("dialog OK", "back", "network on");
            // With offer 2 removed on the server, the request fails with the network error;
            // neither failed opening logs a visit.
            ClubServerHost.Store.Offers.RemoveAll(x => x.OfferId == 2);
            Run("tap btnDetails");
            Assert.Equal(Constants.MESSAGE_NETWORK_ERROR, Dialog);
            Assert.False(Shown("lvContentPane"));
            Assert.Equal(visits, Member().History.Count);
        }
    }
}
