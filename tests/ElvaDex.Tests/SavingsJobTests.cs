/*
 * Checks the savings prompt that follows using an offer, and the Your Savings screen. The prompt
 * appears when the member comes back from an offer's use action. Bad input shows an error and
 * reopens the prompt. A valid amount is sent and lands on the member's savings in the store. The
 * list screen is checked for monthly rows, their order and the total, online and offline.
 */
using System.Linq;
using Xunit;

namespace ElvaDex.Tests
{
    public class SavingsJobTests : OfferJobTest
    {
        public SavingsJobTests(ClubServerFixture server) : base(server) { }

        [Fact]
        public void AfterARedemptionTheSavingsAreAskedForAndSent()
        {
            LogInToHome();
            Open("full-price clothing");
            Run("tap lvUseButton", "back");
            Assert.Equal(Constants.SAVINGS_ALERT_MESSAGE, Dialog);
            // "abc" is not a number: the error dialog comes first and OK brings the prompt back.
            Run("dialog type abc", "dialog Save");
            Assert.Equal(Constants.MESSAGE_CORRECT_SAVINGS_VALUE, Dialog);
            Run("dialog OK");
            Assert.Equal(Constants.SAVINGS_ALERT_MESSAGE, Dialog);
            Run("dialog type 12.5099", "dialog Save");
            Assert.Equal(Constants.TOAST_SAVINGS_ALERT, Device.Toasts.Last());
            var saving = Member().Savings.Last();
            // 12.5099 is stored as 12.509, cut to three decimals rather than rounded, which would
            // give 12.510.
            Assert.True(saving.OfferId == 1 && saving.LocationId == 1 && saving.Amount == 12.509m);
        }

        [Fact]
        public void ClosedOrEmptySavingsAreNotSentAndNotAskedAgain()
        {
            LogInToHome();
            var savings = Member().Savings.Count;
            Open("full-price clothing");
            // Saving an empty box gives the same error as a non-number.
            Run("tap lvUseButton", "back", "dialog Save");
            Assert.Equal(Constants.MESSAGE_CORRECT_SAVINGS_VALUE, Dialog);
            Run("dialog OK", "dialog Close", "tap tvUrl");    // the browser comes and goes: the screen resumes
            Assert.Empty(Device.OpenDialogs);
            Run("back");
            Open("eye test");    // a call owes no savings prompt
            Run("tap lvUseButton");
            // This offer's use button opens the dialer with the number, and neither offer adds a
            // saving, so the count taken before is unchanged.
            Assert.Equal("android.intent.action.DIAL tel:028 9000 1234", Opened);
            Assert.Empty(Device.OpenDialogs);
            Assert.Equal(savings, Member().Savings.Count);
        }

        [Fact]
        public void YourSavingsShowsTheMonthlySumsAndTheTotal()
        {
            LogInToHome();
            Run("tap lv_main_title_menu", "tap side_menu_savings");
            var rows = ScreenFrom("listviewSavings");
            // Each month row is a date followed by its amount with two decimals, and the rows run
            // newest month first.
            Assert.Contains("tvDate TextView \"May 2025\"\n          tvAmount TextView \"5.25\"", rows);
            Assert.Contains("tvDate TextView \"April 2025\"\n          tvAmount TextView \"60.00\"", rows);
            Assert.Contains("tvDate TextView \"March 2025\"\n          tvAmount TextView \"20.50\"", rows);
            Assert.True(rows.IndexOf("May 2025") < rows.IndexOf("April 2025") && rows.IndexOf("April 2025") < rows.IndexOf("March 2025"));
            // The total is the sum of the rows: 5.25 + 60.00 + 20.50 = 85.75.
            Assert.Equal("85.75", Text("tvTotalSavings"));
        }

        [Fact]
        public void YourSavingsOfflineShowsTheAlertAndNothingSaved()
        {
            LogInToHome();
            Run("network off", "tap lv_main_title_menu", "tap side_menu_savings");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            Run("dialog OK");
            // Offline, the total stays at 0.00 and no month rows are drawn.
            Assert.Equal("0.00", Text("tvTotalSavings"));
            Assert.DoesNotContain("tvDate", Device.Screen());
        }
    }
}
