using System.Linq;
using Android.Views;
using ClubServer;
using Xunit;

namespace ElvaDex.Tests
{
    /// <summary>
    /// What the offer job tests (detail, favourites, redeem, savings, reviews) share: reaching Home, opening an offer
    /// through the search, what the screen shows and a member's record on the server.
    /// </summary>
    public abstract class OfferJobTest : DeviceTest
    {
        protected const string Aoife = "aoife.kelly@example.com", Ben = "ben.carter@example.com";

        protected OfferJobTest(ClubServerFixture server) : base(server) { }

        /// <summary>Logs in from Welcome (Aoife, or Ben) and passes the tour to Home.</summary>
        protected void LogInToHome(string email = Aoife)
        {
            LogIn(email, email == Ben ? "lighthouse9" : "shamrock7");
            Run("tap lvGetStarted");
            Assert.Equal("HomeActivity", Activity);
        }

        /// <summary>Searches from Home or the offers list and opens the first offer found.</summary>
        protected void Open(string search)
        {
            var box = Activity == "HomeActivity" ? "ev_offers_search_bar" : "evSearch";
            Run("type " + box + " " + search, "enter " + box, "tap btnDetails");
            Assert.Equal("OfferDetailActivity", Activity);
        }

        protected string Text(string id) => Device.TextOf(id);

        protected bool Shown(string id) => Device.Ui(() => Device.FindView(id).Visibility == ViewStates.Visible);

        /// <summary>The last outside app opened, as "action data".</summary>
        protected string Opened => Device.OpenedIntents.Select(x => x.Action + " " + x.Data).LastOrDefault();

        /// <summary>The screen text from the view with that id to the end.</summary>
        protected string ScreenFrom(string id) => Device.Screen().Split(id + " ", 2).Last();

        protected static MemberRecord Member() => Member(Aoife);
    }
}
