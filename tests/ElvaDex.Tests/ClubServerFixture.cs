using System;
using System.Net;
using System.Net.Sockets;
using ClubServer;
using ClubWebApi;
using Xunit;

// Later tests drive one device, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvaDex.Tests
{
    /// <summary>
    /// Starts the club server in this process on a free port of this machine and points the clients (and, through
    /// CLUB_API_URL, anything made later) at it. Tests that use it join the "Club server" collection.
    /// </summary>
    public class ClubServerFixture : IDisposable
    {
        public string Url { get; }

        public ClubServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Url = "http://" + IPAddress.Loopback + ":" + port;
            ClubServerHost.Start(Url);
            Environment.SetEnvironmentVariable("CLUB_API_URL", Url);
            MemberClient.Instance.BaseUrl = Url;
            OfferClient.Instance.BaseUrl = Url;
            CardClient.Instance.BaseUrl = Url;
        }

        /// <summary>Puts the server's data back as data.json has it.</summary>
        public void Reset()
        {
            ClubServerHost.Reset();
        }

        public void Dispose()
        {
            ClubServerHost.Stop();
        }
    }

    [CollectionDefinition("Club server")]
    public class ClubServerCollection : ICollectionFixture<ClubServerFixture>
    {
    }
}
