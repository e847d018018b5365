using System;
using System.IO;
using System.Linq;
using AndroidStandIn;
using ClubServer;
using Xunit;

namespace ElvaDex.Tests
{
    /// <summary>
    /// A test that drives the app on a fresh device (its own data folder) against the club server, put back to
    /// data.json's state first.
    /// </summary>
    [Collection("Club server")]
    public abstract class DeviceTest : IDisposable
    {
        protected readonly ClubServerFixture Server;
        protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "elvadex-test-" + Guid.NewGuid().ToString("N"));
        protected Device Device;

        protected DeviceTest(ClubServerFixture server)
        {
            Server = server;
            server.Reset();
            Device = Device.Start(DataDir);
        }

        /// <summary>Starts the app again on the same data folder, as a new process would.</summary>
        protected void Restart()
        {
            Device.Dispose();
            Device = Device.Start(DataDir);
        }

        /// <summary>Runs device commands; each must succeed.</summary>
        protected void Run(params string[] commands)
        {
            foreach (var command in commands)
                Assert.Equal("", Device.Execute(command));
        }

        protected string Activity => Device.CurrentActivity?.GetType().Name;

        /// <summary>The message of the one open dialog.</summary>
        protected string Dialog => Device.OpenDialogs.Single().Message;

        /// <summary>The member's record on the server, or null.</summary>
        protected static MemberRecord Member(string email) => ClubServerHost.Store.Members.SingleOrDefault(x => x.Member.Email == email);

        /// <summary>Closes the one open alert and returns its message.</summary>
        protected string Answer()
        {
            var message = Dialog;
            Run("dialog OK");
            return message;
        }

        /// <summary>Types a 9-character card number into the seven segments (3, then 1 each).</summary>
        protected void TypeCard(string number)
        {
            Run("type et_card0 " + number.Substring(0, 3));
            for (int i = 1; i < 7; i++)
                Run("type et_card" + i + " " + number[i + 2]);
        }

        /// <summary>From Welcome, logs in through the login screen.</summary>
        protected void LogIn(string email = "aoife.kelly@example.com", string password = "shamrock7")
        {
            Run("tap btn_login", "type ev_email " + email, "type ev_password " + password, "tap btn_login");
        }

        public void Dispose()
        {
            Device.Dispose();
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }
}
