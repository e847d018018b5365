/*
 * Drives the app's account screens end to end with xUnit, sending scripted device commands through
 * the inherited Run helper and checking the result against a club server fixture. Each test
 * asserts on the activity on top, the whole activity stack, open dialogs, stored app settings and
 * the server's store. Several tests change server data between restarts, such as a password, an
 * update version or an expiry, to steer what the app does at start. LogInToHome and Activities are
 * the shared helpers; the rest comes from the DeviceTest base.
 */
using System;
using System.Linq;
using ClubServer;
using ClubWebApi;
using Creuna.MonoDroid.PageHelper;
using ElvaDex.Droid;
using Enums;
using Xunit;

namespace ElvaDex.Tests
{
    /// <summary>Start, welcome, log in, forgotten password, tour, log out, update check, expired card.</summary>
    public class AccountJobTests : DeviceTest
    {
        /// <summary>
        /// The first member logs in with password lagan50 and has a valid card. The second logs in
        /// with dodder51, and that login lands on card validation.
        /// </summary>
        const string Niamh = "niamh.byrne@example.com", Eoin = "eoin.doyle@example.com";

        /// <summary>
        /// The server fixture is handed to the base class, which every device and store call in
        /// these tests goes through.
        /// </summary>
        public AccountJobTests(ClubServerFixture server) : base(server) { }

        /// <summary>
        /// Gives the type names of every activity on the device, not just the top one, so a test
        /// can prove a screen replaced another instead of stacking on it.
        /// </summary>
        string[] Activities => Device.Activities.Select(x => x.GetType().Name).ToArray();

        /// <summary>Logs Niamh in from Welcome, through the tour, to Home.</summary>
        void LogInToHome(string password = "lagan50")
        {
            // A first login stops on the tour, as the login test shows, so tapping lvGetStarted is
            // needed to reach Home.
            LogIn(Niamh, password);
            Run("tap lvGetStarted");
        }

        [Fact]
        public void RestartSignsInSilentlyUntilTheMemberLogsOut()
        {
            LogInToHome();
            // The member never logged out, so the restart must land on Home with the stored member
            // and no login screen.
            Restart();
            Assert.Equal("HomeActivity", Activity);
            Assert.Equal(Niamh, AppSetting.Member.Email);
            // Logging out needs three steps: open the menu, tap logout, then confirm Yes in the
            // dialog.
            Run("tap lv_main_title_menu", "tap side_menu_logout", "dialog Yes");
            Restart();
            Assert.Equal("WelcomeActivity", Activity);
        }

        [Fact]
        public void AFailedSilentLoginShowsWelcomeAndTheNextLoginSkipsTheTour()
        {
            LogInToHome();
            // The password is changed on the server after a good login, so the credentials the app
            // kept fail at the next start.
            Member(Niamh).Member.Password = "lagan51";
            Restart();
            Assert.Equal("WelcomeActivity", Activity);
            // The silent failure opens no error dialog, and the saved email setting is cleared to
            // empty.
            Assert.Empty(Device.OpenDialogs);
            Assert.Equal("", Device.Ui(() => AppSetting.Email));
            LogIn(Niamh, "lagan51");
            // This login skips the tour and goes straight to Home, unlike a first login, which
            // stops on TourActivity.
            Assert.Equal("HomeActivity", Activity);
        }

        [Fact]
        public void WelcomeOpensLoginOrSignupAndBackComesToANewWelcome()
        {
            Run("tap btn_login");
            // Login replaces Welcome rather than sitting on top of it, so back must create a fresh
            // Welcome to show one.
            Assert.Equal(new[] { "LoginActivity" }, Activities);
            Run("back");
            Assert.Equal(new[] { "WelcomeActivity" }, Activities);
            Run("tap btn_signup");
            Assert.Equal(new[] { "SignupActivity" }, Activities);
            Run("back");
            Assert.Equal(new[] { "WelcomeActivity" }, Activities);
        }

        [Fact]
        public void LoginFillsTheMemberAndExclusionsAndHomeShowsTheClient()
        {
            LogIn(Niamh, "lagan50");
            Assert.Equal("TourActivity", Activity);
            Assert.Equal(Guid.Parse("a5000000-0000-0000-0000-000000000050"), AppSetting.Member.MemberId);
            // The excluded sub-categories come from the member's server record, read through
            // Device.Ui.
            Assert.Equal(new[] { CategoryType.Bags, CategoryType.Shoes }, Device.Ui(() => AppSetting.ExcludedSubCategories));
            Run("tap lvGetStarted", "tap lv_main_title_menu");
            // tvUserName in the side menu shows this text, not the member's name.
            Assert.Equal("Harbour Health Trust", Device.TextOf("tvUserName"));
        }

        [Fact]
        public void LoginChecksInOrderThenTheNetworkThenThePassword()
        {
            // Each case breaks exactly one check, and earlier checks win. With both fields empty,
            // the email message is shown, not the password one.
            Run("tap btn_login");
            (string email, string password, string message)[] cases =
            {
                ("", "", Constants.MESSAGE_EMPTY_EMAIL),
                ("niamh.byrne@example", "", Constants.MESSAGE_WRONG_EMAIL),
                (Niamh, "", Constants.MESSAGE_EMPTY_PASSWORD),
                (Niamh, "lagan5", "The email address or password you entered is incorrect."),
            };
            foreach (var c in cases)
            {
                Run("type ev_email " + c.email, "type ev_password " + c.password, "tap btn_login");
                Assert.Equal(c.message, Dialog);
                Run("dialog OK");
            }
            // The email field still holds the valid address from the last case, so only the
            // password is retyped before going offline.
            Run("type ev_password lagan50", "network off", "tap btn_login");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            Assert.Equal("LoginActivity", Activity);
            // The offline failure leaves no member stored and keeps the login screen.
            Assert.Null(AppSetting.Member);
        }

        [Fact]
        public void ForgottenPasswordSendsTheLink()
        {
            // The forgotten-password dialog takes the email as typed text and is sent with its Ok
            // button.
            Run("tap btn_login", "tap tv_forgot", "dialog type " + Niamh, "dialog Ok");
            Assert.Equal("Check your inbox!", Device.OpenDialogs.Single().Title);
            Assert.Equal("We have emailed you a link to reset your password", Dialog);
            // The server records exactly one reset, for this member's address.
            Assert.Equal(new[] { Niamh }, ClubServerHost.Store.PasswordResets);
        }

        [Fact]
        public void ForgottenPasswordRefusesABadEmailAnUnknownOneAndOffline()
        {
            Run("tap btn_login");
            // Each pair gives the expected dialog title and message: a malformed address fails in
            // the app, and an unknown one fails on the server.
            foreach (var (email, title, message) in new[] { ("niamh.byrne", "ElvaDex", Constants.MESSAGE_WRONG_EMAIL), ("nobody@example.com", "Failed", "We could not find a member with this email address.") })
            {
                Run("tap tv_forgot", "dialog type " + email, "dialog Ok");
                Assert.Equal(message, Dialog);
                Assert.Equal(title, Device.OpenDialogs.Single().Title);
                Run("dialog OK");
            }
            Run("network off", "tap tv_forgot", "dialog type " + Niamh, "dialog Ok");
            Assert.Equal(Constants.MESSAGE_OFFLINE, Dialog);
            // The reset list is still empty after all three attempts, so neither refused address
            // reached it.
            Assert.Empty(ClubServerHost.Store.PasswordResets);
        }

        [Fact]
        public void TourPagesBothWaysToHomeAndFromTheDrawerBackToTheDashboard()
        {
            LogIn(Niamh, "lagan50");
            var dots = Device.FindView<PageIndicator>("pageIndicator");
            // There are eleven pages, so ActiveDot runs from 0 to 10.
            Assert.Equal(11, dots.DotCount);
            Assert.Equal("CONTINUE", Device.TextOf("tvPrev"));
            // On the first page tvPrev reads CONTINUE and lvPrev moves forward. Prev goes 0→1,
            // Next goes 1→2, and Prev comes back to 1.
            Run("tap lvPrev", "tap lvNext", "tap lvPrev");
            Assert.Equal(1, dots.ActiveDot);
            Assert.Equal("PREVIOUS", Device.TextOf("tvPrev"));
            // Nine more Next taps from page 1 reach page 10, the last page.
            for (int i = 1; i < 10; i++)
                Run("tap lvNext");
            Assert.Equal(10, dots.ActiveDot);
            Assert.Equal("BEGIN USING ELVADEX", Device.TextOf("tvNext"));
            // The last page hides lvPrev and turns tvNext into the finishing button.
            Assert.Equal(Android.Views.ViewStates.Gone, Device.FindView("lvPrev").Visibility);
            Run("tap lvNext");
            Assert.Equal(new[] { "HomeActivity" }, Activities);

            // Help is reached from the help-contact screen's own menu, and it reopens the tour.
            Run("tap lv_main_title_menu", "tap side_menu_help_contact", "tap lv_menu", "tap side_menu_help");
            Assert.Equal("TourActivity", Activity);
            // Back does not leave the reopened tour; only lvGetStarted does.
            Run("back");
            Assert.Equal("TourActivity", Activity);
            Run("tap lvGetStarted");
            Assert.Equal(new[] { "HomeActivity" }, Activities);
            // Returning gives a single Home showing the dashboard pager, not the FAQ list of the
            // help-contact screen.
            Assert.NotNull(Device.FindView("vp_main_featured"));
            Assert.Null(Device.FindView("lv_faqs"));
        }

        [Fact]
        public void LogOutAsksAndYesOpensLoginInPlaceOfHome()
        {
            LogInToHome();
            Run("tap lv_main_title_menu", "tap side_menu_logout");
            Assert.Equal(Constants.MESSAGE_LOGOUT, Dialog);
            // No keeps Home as the only activity.
            Run("dialog No");
            Assert.Equal(new[] { "HomeActivity" }, Activities);
            Run("tap side_menu_logout", "dialog Yes");
            Assert.Equal(new[] { "LoginActivity" }, Activities);
            // The already-launched preference is reset on logout.
            Assert.False(Device.Ui(() => PrefManager.ReadPrefBoolean(Constants.PREF_ALREADY_LAUNCHED)));
        }

        [Fact]
        public void AMinorUpdateAsksAndYesOpensTheLink()
        {
            // Raising the server's update version makes the start-up check offer an optional
            // update.
            ClubServerHost.Store.AppUpdates[0].Version = "1.1";
            Restart();
            Assert.Equal("A new version of ElvaDex is available. Would you like to update now?", Dialog);
            Assert.Equal(new[] { "No", "Yes" }, Device.OpenDialogs.Single().Buttons);
            Run("dialog Yes");
            // The link from the server's update record is opened as an intent, and the app stays
            // on Welcome.
            Assert.Equal("https://apps.example/elvadex", Device.OpenedIntents.Single().Data.ToString());
            Assert.Equal("WelcomeActivity", Activity);
        }

        [Fact]
        public void ADeclinedUpdateIsNotAskedAgainUntilANewerOneAndAMajorOneIsOnlyAnnounced()
        {
            var update = ClubServerHost.Store.AppUpdates[0];
            update.Version = "1.1";
            Restart();
            // Declining opens nothing, and the next restart must not ask about the same version
            // again.
            Run("dialog No");
            Assert.Empty(Device.OpenedIntents);
            Restart();
            Assert.Empty(Device.OpenDialogs);
            // A higher version asks again with both buttons.
            update.Version = "1.2";
            Restart();
            Assert.Equal(new[] { "No", "Yes" }, Device.OpenDialogs.Single().Buttons);
            Run("dialog No");

            // A major update offers only OK, and accepting it still opens the update link.
            update.Size = AppUpdateSize.Major;
            Restart();
            Assert.Equal(new[] { "OK" }, Device.OpenDialogs.Single().Buttons);
            Run("dialog OK");
            Assert.Equal("https://apps.example/elvadex", Device.OpenedIntents.Single().Data.ToString());
        }

        [Fact]
        public void AnExpiredMemberLinksANewCardAndGoesOn()
        {
            LogIn(Eoin, "dodder51");
            // An expired card sends login to ValidateCardActivity before the tour.
            Assert.Equal("ValidateCardActivity", Activity);
            Assert.Equal("VALIDATE CARD", Device.TextOf("tv_action"));
            Run("tap ll_continue");
            // Continuing with the old card is refused with a dialog naming its expiry date.
            Assert.Equal("This card expired on 30/06/2024.", Dialog);
            Run("dialog OK");
            TypeCard("350005102");
            Run("tap ll_continue");
            Assert.Equal(new[] { "TourActivity" }, Activities);
            var member = Member(Eoin).Member;
            Assert.Equal("350005102", member.CardNumber);
            // The new card number and expiry are written to the member on the server, and the card
            // store links that card to the member.
            Assert.Equal(new DateTime(2031, 6, 30), member.ExpiryDate);
            Assert.Equal(member.MemberId, ClubServerHost.Store.Cards.Single(x => x.CardNumber == "350005102").MemberId);
            Assert.False(AppSetting.IsMemberExpired);
        }

        [Fact]
        public void ACardThatExpiredSinceTheLastLoginIsRenewedAtStartThenHome()
        {
            LogInToHome();
            // The expiry is set in the past after a good login, so the start-up check sends the
            // member back to card validation.
            Member(Niamh).Member.ExpiryDate = new DateTime(2024, 1, 31);
            Restart();
            Assert.Equal("ValidateCardActivity", Activity);
            TypeCard("350005102");
            Run("tap ll_continue");
            // This member has already seen the tour, so validation returns to Home.
            Assert.Equal(new[] { "HomeActivity" }, Activities);
            Assert.Equal("350005102", Member(Niamh).Member.CardNumber);
        }
    }
}
