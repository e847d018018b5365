/*
 * Follows a first start from Welcome, with a GPS position set, through login and the tour to the
 * home screen. It then checks the offer counts shown there and the featured list loaded into
 * ElvaDexManager.
 */
using System.Linq;
using Xunit;

namespace ElvaDex.Tests
{
    public class StartTests : DeviceTest
    {
        public StartTests(ClubServerFixture server) : base(server) { }

        [Fact]
        public void FirstStartLogsInThroughTheTourToTheHomeOffers()
        {
            Assert.Equal("WelcomeActivity", Activity);
            // The position is set before logging in, ahead of the home screen whose counts are
            // checked below.
            Run("gps 54.597 -5.930");
            LogIn();
            Assert.Equal("TourActivity", Activity);
            Run("tap lvGetStarted");
            Assert.Equal("HomeActivity", Activity);
            var screen = Device.Screen();
            Assert.Contains("tv_main_new_offers_count TextView \"(4)\"", screen);
            Assert.Contains("tv_main_near_offers_count TextView \"(3)\"", screen);
            Assert.Contains("tv_main_suggested_offers_count TextView \"(4)\"", screen);
            Assert.Contains("tv_main_favourites_count TextView \"(2)\"", screen);
            Assert.Contains("Two nights for the price of one", screen);
            // The featured list is read from the manager, not the screen, and holds 4 offers.
            Assert.Equal(4, ElvaDexManager.FeaturedOfferList.Count);
        }
    }
}
