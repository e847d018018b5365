using System;
using System.IO;
using System.Linq;
using AndroidStandIn;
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
