/*
 * Checks each way of redeeming an offer, through the detail page's use button or its redemption
 * panes. The tests cover which screen or intent opens, what is copied or printed, and how the
 * visit is logged in the Ben account's server history. LastVisit reads the newest history entry,
 * so each check follows the action that should have logged it. A replaced session token or a lost
 * network stops the redemption before anything is logged.
 */
using System;
using System.Linq;
using ClubServer;
using Xunit;

namespace ElvaDex.Tests
{
    public class RedeemJobTests : OfferJobTest
    {
        public RedeemJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Newest entry in Ben's server history, read after an action to see how that action was
        /// logged.
        /// </summary>
        OfferEntry LastVisit => Member(Ben).History.Last();

        [Fact]
        public void RedeemingShowsTheCardOrTheCodeAndIsLogged()
        {
            LogInToHome(Ben);
            Open("full-price clothing");    // Card
            Assert.Contains("present your Perks card", Text("tvRedemption"));
            Run("tap lvUseButton");
            Assert.Equal("RedemptionDigitalCardActivity", Activity);
            Assert.Equal("Ben Carter", Text("tv_username"));
            Assert.Equal("Threadline Clothing - Belfast", Text("tv_merchant"));
            Assert.Equal("320000201", Text("tv_card_number"));
            Assert.Equal("29/06/2029", Text("tv_expires"));
            // The card's clock text must change within about three seconds, polled every 100 ms,
            // to show that it ticks.
            var time = Text("tv_date");
            for (int waited = 0; Text("tv_date") == time && waited < 3000; waited += 100)
                Run("wait 100");
            Assert.NotEqual(time, Text("tv_date"));
            // Using the offer logs a visit that is not view-only and has the red button flag set.
            Assert.True(LastVisit.OfferId == 1 && !LastVisit.ViewOnly && LastVisit.RedButtonClicked);

            var clock = Device.FindView<Android.Widget.TextView>("tv_date");    // the card's clock stops with the card
            Run("back", "dialog Close");
            // After the card closes, the kept TextView is read on the UI thread twice, 1.2 seconds
            // apart; equal text shows the clock stopped.
            time = Device.Ui(() => clock.Text);
            Run("wait 1200");
            Assert.Equal(time, Device.Ui(() => clock.Text));
            Run("back");
            Open("laptops");    // WebDiscountCode
            Run("tap lvUseButton");
            Assert.Equal("RedemptionActivity", Activity);
            Assert.Equal("Avail of this offer online by entering the code on the Brightwire Electronics website: BRIGHT10", Text("tv_redemption"));
            Assert.Equal("Copy Code & Visit Website", Text("tv_action_button"));
            // The action copies the code, toasts Copied!, opens the offer's website and logs a
            // red-button use.
            Run("tap lv_action_button");
            Assert.Equal("BRIGHT10", Device.Clipboard);
            Assert.Equal("Copied!", Device.Toasts.Last());
            Assert.Equal("android.intent.action.VIEW https://brightwire.example/laptops", Opened);
            Assert.True(LastVisit.OfferId == 2 && !LastVisit.ViewOnly && LastVisit.RedButtonClicked);
        }

        [Fact]
        public void PhoneOnlineAndPrintTypesOpenTheirWay()
        {
            LogInToHome(Ben);
            Open("eye test");    // TelePhone
            Run("tap lvUseButton");
            Assert.Equal("android.intent.action.DIAL tel:028 9000 1234", Opened);
            Assert.Empty(Device.OpenDialogs);

            Run("back");
            Open("servicing");    // Online
            Run("tap lvUseButton");
            Assert.Equal("android.intent.action.VIEW https://northway.example/members", Opened);
            Run("dialog Close", "back");

            Open("Two nights");    // OnlinePhone: the line calls, the "or" pane shows the code
            // For this type the redemption line both dials and copies the code, and it logs a use
            // without the red button flag.
            Run("tap lvRedemptionLine");
            Assert.Equal("android.intent.action.DIAL tel:+353 1 555 0199", Opened);
            Assert.Equal("STAY2FOR1", Device.Clipboard);
            Assert.True(LastVisit.OfferId == 6 && !LastVisit.ViewOnly && !LastVisit.RedButtonClicked);
            Run("tap lvRedemptionOr");
            Assert.Equal("RedemptionActivity", Activity);

            Run("back", "dialog Close", "back");
            Open("cinema");    // PrintVoucher: the pane hands the voucher to the print service
            Assert.Contains("ivUseButtonIcon ImageView img=icon_typebutton_buy1get1_image", Device.Screen());
            // The voucher goes to the device's print service, which records the job under
            // PrintFailures, and the Total Savings dialog opens.
            Run("tap lvRedemptionLine");
            Assert.Equal(new[] { "Print Job Name" }, Device.PrintFailures);
            Assert.Equal("Total Savings", Device.OpenDialogs.Single().Title);

            Run("dialog Close", "back");
            Open("check-up");    // FreeText: the offer's own text, no template
            Assert.Equal(ClubServerHost.Store.Offers.Single(x => x.OfferId == 10).RedemptionString, Text("tvRedemption"));
        }

        [Fact]
        public void ARefusedTokenOrNoNetworkStopsTheRedemption()
        {
            LogInToHome(Ben);
            Open("full-price clothing");
            var visits = Member(Ben).History.Count;
            // Replacing the member's token on the server makes the app's token stale, so both the
            // use button and the redemption line meet the expired-session alert; offline the
            // offline alert shows, and no visit is logged in either case.
            Member(Ben).Member.TokenId = Guid.NewGuid();
            Run("tap lvUseButton");
            Assert.Equal("Your session has expired. Please log in again.", Dialog);
            Run("dialog OK", "tap lvRedemptionLine");
            Assert.Equal("Your session has expired. Please log in again.", Dialog);
            Run("dialog OK", "network off", "tap lvUseButton");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            Run("dialog OK");
            Assert.Equal("OfferDetailActivity", Activity);
            Assert.Equal(visits, Member(Ben).History.Count);
        }
    }
}
