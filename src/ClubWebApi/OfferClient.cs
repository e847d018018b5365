/*
 * Wraps the club web API's offer routes as typed async calls on one shared OfferClient. Each
 * method chooses an HTTP verb and a route from Routes and passes them to SendAsync from
 * ClubClientBase, together with either a request body object, or a null body followed by
 * alternating parameter names and values. It returns the task of the typed result. The
 * search-style POST calls send a SearchObject as the body. Every other call sends its values as
 * named pairs, including the POSTs that record favourites, history and savings.
 */
namespace ClubWebApi
{
    using System = global::System;
    using HttpMethod = global::System.Net.Http.HttpMethod;
    using OfferList = global::System.Collections.ObjectModel.ObservableCollection<ShortOfferModel>;

    /// <summary>
    /// The club web API's offer calls: the offer lists, one offer, favourites, history, savings and ratings.
    /// </summary>
    public partial class OfferClient : ClubClientBase
    {
        /// <summary>
        /// Created once, when the class is first used, and shared by every caller, so whatever
        /// state ClubClientBase holds is shared as well.
        /// </summary>
        public static OfferClient Instance { get; } = new OfferClient();

        /// <summary>
        /// Relative route strings. Each constant is used by exactly one method below, so a route
        /// renamed on the server means changing only its entry here.
        /// </summary>
        public static class Routes
        {
            public const string GetAllOffers = "api/Offer/GetAllOffers";
            public const string GetFeaturedOffersForScheme = "api/Offer/GetFeaturedOffersForScheme";
            public const string GetLatestOffers = "api/Offer/GetLatestOffers";
            public const string OffersNearYou = "api/Offer/OffersNearYou";
            public const string GetSuggestedOffers = "api/Offer/GetSuggestedOffers";
            public const string GetSavedOffers = "api/Offer/GetSavedOffers";
            public const string ToggleFavourite = "api/Offer/ToggleFavourite";
            public const string LogOfferHistory = "api/Offer/LogOfferHistory";
            public const string LogOfferSavings = "api/Offer/LogOfferSavings";
            public const string GetOfferSavings = "api/Offer/GetOfferSavings";
            public const string SingleOffer = "api/Offer/SingleOffer";
            public const string CreateRating = "api/Offer/CreateRating";
        }

        /// <summary>The offers that match the search's text or category ids, scheme and radius.</summary>
        public System.Threading.Tasks.Task<OfferList> GetAllOffersAsync(SearchObject search)
        {
            return SendAsync<OfferList>(HttpMethod.Post, Routes.GetAllOffers, search);
        }

        public System.Threading.Tasks.Task<OfferList> GetFeaturedOffersForSchemeAsync(int schemeId, System.Guid memberId, int count, int offset)
        {
            // Null body. The remaining arguments are name and value pairs in strict alternation,
            // so dropping one item would pair every later name with the wrong value. Here
            // "schemeId" goes with schemeId, "memberId" with memberId, and so on.
            return SendAsync<OfferList>(HttpMethod.Get, Routes.GetFeaturedOffersForScheme, null, "schemeId", schemeId, "memberId", memberId, "count", count, "offset", offset);
        }

        /// <summary>The newest offers first.</summary>
        public System.Threading.Tasks.Task<OfferList> GetLatestOffersAsync(SearchObject search)
        {
            return SendAsync<OfferList>(HttpMethod.Post, Routes.GetLatestOffers, search);
        }

        /// <summary>The offers within the radius, nearest first.</summary>
        public System.Threading.Tasks.Task<OfferList> OffersNearYouAsync(SearchObject search)
        {
            return SendAsync<OfferList>(HttpMethod.Post, Routes.OffersNearYou, search);
        }

        /// <summary>Offers outside the categories the member excludes.</summary>
        public System.Threading.Tasks.Task<OfferList> GetSuggestedOffersAsync(int schemeId, int count, System.Guid memberId, int offset, string searchParam, string searchLocation, string lat, string lng, int radius, int distanceType)
        {
            // lat and lng travel as strings and radius and distanceType as ints, exactly as the
            // caller passes them; nothing here parses them or checks their ranges.
            return SendAsync<OfferList>(HttpMethod.Get, Routes.GetSuggestedOffers, null, "schemeId", schemeId, "count", count, "memberId", memberId, "offset", offset,
                "searchParam", searchParam, "searchLocation", searchLocation, "lat", lat, "lng", lng, "radius", radius, "distanceType", distanceType);
        }

        /// <summary>The member's favourites (search.Id).</summary>
        public System.Threading.Tasks.Task<OfferList> GetSavedOffersAsync(SearchObject search)
        {
            return SendAsync<OfferList>(HttpMethod.Post, Routes.GetSavedOffers, search);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> ToggleFavouriteAsync(System.Guid memberId, int offerId, int locationId)
        {
            // A POST with no body: the three ids travel as named pairs, and the returned
            // SaveStatusDTO carries the outcome.
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.ToggleFavourite, null, "memberId", memberId, "offerId", offerId, "locationId", locationId);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> LogOfferHistoryAsync(System.Guid memberId, int offerId, int locationId, bool viewOnly, bool redButtonClicked, bool sendPush)
        {
            // The three flags pass through unchanged as booleans, alongside the member, offer and
            // location ids.
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.LogOfferHistory, null, "memberId", memberId, "offerId", offerId, "locationId", locationId,
                "viewOnly", viewOnly, "redButtonClicked", redButtonClicked, "sendPush", sendPush);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> LogOfferSavingsAsync(System.Guid memberId, int offerId, int locationId, decimal amount)
        {
            // amount is a decimal and is passed as a named value, the same way as the ids.
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.LogOfferSavings, null, "memberId", memberId, "offerId", offerId, "locationId", locationId, "amount", amount);
        }

        /// <summary>The member's savings summed per calendar month, newest first.</summary>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<CM_MonthlySavings>> GetOfferSavingsAsync(System.Guid memberId)
        {
            return SendAsync<System.Collections.ObjectModel.ObservableCollection<CM_MonthlySavings>>(HttpMethod.Get, Routes.GetOfferSavings, null, "memberId", memberId);
        }

        /// <summary>The offer at that location, with its locations, published ratings and the member's favourite and rated flags.</summary>
        public System.Threading.Tasks.Task<CM_OfferDTO> SingleOfferAsync(int offerId, int locationId, System.Guid memberId)
        {
            return SendAsync<CM_OfferDTO>(HttpMethod.Get, Routes.SingleOffer, null, "offerId", offerId, "locationId", locationId, "memberId", memberId);
        }

        /// <summary>Stores the member's review; it waits for publication.</summary>
        public System.Threading.Tasks.Task<SaveStatusDTO> CreateRatingAsync(CM_Offerratings rating)
        {
            // The rating object is sent as the request body, unlike the other save calls here,
            // which send only named values.
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.CreateRating, rating);
        }
    }
}
