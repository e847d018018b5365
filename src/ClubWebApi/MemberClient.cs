namespace ClubWebApi
{
    using System = global::System;
    using HttpMethod = global::System.Net.Http.HttpMethod;

    /// <summary>
    /// The club web API's member calls: login, registration and profile, category interests, notifications,
    /// app updates, address lookup and messages to the club.
    /// </summary>
    public partial class MemberClient : ClubClientBase
    {
        public static MemberClient Instance { get; } = new MemberClient();

        public static class Routes
        {
            public const string Login = "api/Member/Login";
            public const string GetCategoryExclusions = "api/Member/GetCategoryExclusions";
            public const string UpdateCategoryExclusions = "api/Member/UpdateCategoryExclusions";
            public const string AuthenticateUserAndToken = "api/Member/AuthenticateUserAndToken";
            public const string CheckForAppUpdate = "api/Member/CheckForAppUpdate";
            public const string GetNotifications = "api/Member/GetNotifications";
            public const string MarkNotificationAsRead = "api/Member/MarkNotificationAsRead";
            public const string LogUserStat = "api/Member/LogUserStat";
            public const string ForgotPassword = "api/Member/ForgotPassword";
            public const string Register = "api/Member/Register";
            public const string UpdateMember = "api/Member/UpdateMember";
            public const string GetAddress = "api/Member/GetAddress";
            public const string ContactUs = "api/Member/ContactUs";
            public const string SuggestAVenue = "api/Member/SuggestAVenue";
        }

        /// <summary>The member and client name, or an Errormessage when the email or password is wrong.</summary>
        public System.Threading.Tasks.Task<MembersMasterObject> LoginAsync(string email, string password)
        {
            return SendAsync<MembersMasterObject>(HttpMethod.Post, Routes.Login, null, "email", email, "password", password);
        }

        /// <summary>The category ids the member excludes, in M_Item2.</summary>
        public System.Threading.Tasks.Task<TupleOfStringAndIEnumerableOfInt32> GetCategoryExclusionsAsync(System.Guid memberId)
        {
            return SendAsync<TupleOfStringAndIEnumerableOfInt32>(HttpMethod.Get, Routes.GetCategoryExclusions, null, "memberId", memberId);
        }

        /// <summary>Saves the member's interests: categoryIds is the comma list of the sub categories they picked.</summary>
        public System.Threading.Tasks.Task<SaveStatusDTO> UpdateCategoryExclusionsAsync(System.Guid memberId, string categoryIds)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.UpdateCategoryExclusions, null, "memberId", memberId, "categoryIds", categoryIds);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> AuthenticateUserAndTokenAsync(System.Guid memberId, System.Guid tokenId)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Get, Routes.AuthenticateUserAndToken, null, "memberId", memberId, "tokenId", tokenId);
        }

        /// <summary>The newer release for that platform, or a record with Size NoUpdate.</summary>
        public System.Threading.Tasks.Task<CM_AppUpdate> CheckForAppUpdateAsync(AppUpdateType type, string version)
        {
            return SendAsync<CM_AppUpdate>(HttpMethod.Get, Routes.CheckForAppUpdate, null, "type", type, "version", version);
        }

        /// <summary>The notifications not yet handed to this member; each comes once.</summary>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<CM_Notifications>> GetNotificationsAsync(System.Guid memberId)
        {
            return SendAsync<System.Collections.ObjectModel.ObservableCollection<CM_Notifications>>(HttpMethod.Get, Routes.GetNotifications, null, "memberId", memberId);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> MarkNotificationAsReadAsync(int notificationId, System.Guid memberId)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.MarkNotificationAsRead, null, "notificationId", notificationId, "memberId", memberId);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> LogUserStatAsync(System.Guid memberId, int deviceType, int statType)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.LogUserStat, null, "memberId", memberId, "deviceType", deviceType, "statType", statType);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> ForgotPasswordAsync(string email)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.ForgotPassword, null, "email", email);
        }

        /// <summary>Creates the member with their validated card; the answer carries the new Id, SchemeId and Member.</summary>
        public System.Threading.Tasks.Task<SaveStatusDTO> RegisterAsync(CM_Members member)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.Register, member);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> UpdateMemberAsync(CM_Members member)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.UpdateMember, member);
        }

        /// <summary>The addresses of a postcode, each one comma-separated line.</summary>
        public System.Threading.Tasks.Task<AddressLookupObject> GetAddressAsync(string postcode, string building)
        {
            return SendAsync<AddressLookupObject>(HttpMethod.Get, Routes.GetAddress, null, "postcode", postcode, "building", building);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> ContactUsAsync(ContactUsObject contactUs)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.ContactUs, contactUs);
        }

        public System.Threading.Tasks.Task<SaveStatusDTO> SuggestAVenueAsync(SuggestAVenueObject suggestAVenue)
        {
            return SendAsync<SaveStatusDTO>(HttpMethod.Post, Routes.SuggestAVenue, suggestAVenue);
        }
    }
}
