// Stands in for the club's server (the real one can't be had): the web API on the framework's Kestrel, one route per
// client method, JSON by Newtonsoft with the ClubWebApi models. `dotnet run --project stubs/ClubServer` listens on
// http://127.0.0.1:5080; `--urls` changes it. Tests start it in-process with Start and reach its data through Store.
using System;
using System.IO;
using System.Threading.Tasks;
using ClubWebApi;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace ClubServer
{
    public static class ClubServerHost
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        private static readonly object Gate = new object();
        private static WebApplication _app;

        /// <summary>The server's data, as loaded from data.json and changed by the calls since.</summary>
        public static ClubStore Store { get; private set; } = ClubStore.Load();

        public static void Main(string[] args)
        {
            var app = Build(args);
            app.Start();
            Console.WriteLine("Club server listening on " + string.Join(", ", app.Urls) + " (Ctrl+C stops it)");
            app.WaitForShutdown();
        }

        /// <summary>Starts the server in this process on the given URL, e.g. http://127.0.0.1:5123.</summary>
        public static void Start(string url)
        {
            Stop();
            _app = Build(new[] { "--urls", url });
            _app.Start();
        }

        public static void Stop()
        {
            if (_app == null)
                return;
            _app.StopAsync().GetAwaiter().GetResult();
            _app.DisposeAsync().AsTask().GetAwaiter().GetResult();
            _app = null;
        }

        /// <summary>Puts the data back as data.json has it.</summary>
        public static void Reset()
        {
            lock (Gate)
                Store = ClubStore.Load();
        }

        private static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls(DefaultUrl);
            var app = builder.Build();

            app.MapPost(MemberClient.Routes.Login, (string email, string password) => Json(() => Store.Login(email, password)));
            app.MapGet(MemberClient.Routes.GetCategoryExclusions, (Guid memberId) => Json(() => Store.GetCategoryExclusions(memberId)));
            app.MapPost(MemberClient.Routes.UpdateCategoryExclusions, (Guid memberId, string categoryIds) => Json(() => Store.UpdateCategoryExclusions(memberId, categoryIds)));
            app.MapGet(MemberClient.Routes.AuthenticateUserAndToken, (Guid memberId, Guid tokenId) => Json(() => Store.AuthenticateUserAndToken(memberId, tokenId)));
            app.MapGet(MemberClient.Routes.CheckForAppUpdate, (AppUpdateType type, string version) => Json(() => Store.CheckForAppUpdate(type, version)));
            app.MapGet(MemberClient.Routes.GetNotifications, (Guid memberId) => Json(() => Store.GetNotifications(memberId)));
            app.MapPost(MemberClient.Routes.MarkNotificationAsRead, (int notificationId, Guid memberId) => Json(() => Store.MarkNotificationAsRead(notificationId, memberId)));
            app.MapPost(MemberClient.Routes.LogUserStat, (Guid memberId, int deviceType, int statType) => Json(() => Store.LogUserStat(memberId, deviceType, statType)));
            app.MapPost(MemberClient.Routes.ForgotPassword, (string email) => Json(() => Store.ForgotPassword(email)));
            app.MapPost(MemberClient.Routes.Register, (HttpRequest request) => Json<CM_Members>(request, x => Store.Register(x)));
            app.MapPost(MemberClient.Routes.UpdateMember, (HttpRequest request) => Json<CM_Members>(request, x => Store.UpdateMember(x)));
            app.MapGet(MemberClient.Routes.GetAddress, (string postcode, string building) => Json(() => Store.GetAddress(postcode)));
            app.MapPost(MemberClient.Routes.ContactUs, (HttpRequest request) => Json<ContactUsObject>(request, x => Store.ContactUs(x)));
            app.MapPost(MemberClient.Routes.SuggestAVenue, (HttpRequest request) => Json<SuggestAVenueObject>(request, x => Store.SuggestAVenue(x)));

            app.MapPost(OfferClient.Routes.GetAllOffers, (HttpRequest request) => Json<SearchObject>(request, x => Store.GetAllOffers(x)));
            app.MapGet(OfferClient.Routes.GetFeaturedOffersForScheme, (int schemeId, Guid memberId, int count, int offset) => Json(() => Store.GetFeaturedOffers(schemeId, memberId, count, offset)));
            app.MapPost(OfferClient.Routes.GetLatestOffers, (HttpRequest request) => Json<SearchObject>(request, x => Store.GetLatestOffers(x)));
            app.MapPost(OfferClient.Routes.OffersNearYou, (HttpRequest request) => Json<SearchObject>(request, x => Store.OffersNearYou(x)));
            app.MapGet(OfferClient.Routes.GetSuggestedOffers, (int schemeId, int count, Guid memberId, int offset, string searchParam, string searchLocation, string lat, string lng, int radius, int distanceType) =>
                Json(() => Store.GetSuggestedOffers(schemeId, count, memberId, offset, searchParam, lat, lng, radius, distanceType)));
            app.MapPost(OfferClient.Routes.GetSavedOffers, (HttpRequest request) => Json<SearchObject>(request, x => Store.GetSavedOffers(x)));
            app.MapPost(OfferClient.Routes.ToggleFavourite, (Guid memberId, int offerId, int locationId) => Json(() => Store.ToggleFavourite(memberId, offerId, locationId)));
            app.MapPost(OfferClient.Routes.LogOfferHistory, (Guid memberId, int offerId, int locationId, bool viewOnly, bool redButtonClicked, bool sendPush) =>
                Json(() => Store.LogOfferHistory(memberId, offerId, locationId, viewOnly, redButtonClicked)));
            app.MapPost(OfferClient.Routes.LogOfferSavings, (Guid memberId, int offerId, int locationId, decimal amount) => Json(() => Store.LogOfferSavings(memberId, offerId, locationId, amount)));
            app.MapGet(OfferClient.Routes.GetOfferSavings, (Guid memberId) => Json(() => Store.GetOfferSavings(memberId)));
            app.MapGet(OfferClient.Routes.SingleOffer, (int offerId, int locationId, Guid memberId) => Json(() => Store.SingleOffer(offerId, locationId, memberId)));
            app.MapPost(OfferClient.Routes.CreateRating, (HttpRequest request) => Json<CM_Offerratings>(request, x => Store.CreateRating(x)));

            app.MapGet(CardClient.Routes.IsCardNumberValid, (string cardNumber) => Json(() => Store.CheckCard(cardNumber, null)));
            app.MapPost(CardClient.Routes.UpdateCard, (string cardNumber, Guid memberId) => Json(() => Store.UpdateCard(cardNumber, memberId)));
            return app;
        }

        /// <summary>Runs one call on the data, one call at a time, and answers its result as JSON, or 404 for nothing.</summary>
        private static IResult Json(Func<object> call)
        {
            object result;
            lock (Gate)
                result = call();
            return result == null ? Results.NotFound() : Results.Content(JsonConvert.SerializeObject(result), "application/json");
        }

        private static async Task<IResult> Json<T>(HttpRequest request, Func<T, object> call)
        {
            using (var reader = new StreamReader(request.Body))
            {
                var body = JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
                return body == null ? Results.BadRequest() : Json(() => call(body));
            }
        }
    }
}
