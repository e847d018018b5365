/*
 * Keeps the app's offer lists in static fields, fills them from the member and offer web clients,
 * and derives views from them: favourites, a wrap-around carousel, category titles, sort order and
 * search hints. Category display data is read from the DisplayAttribute on each enum field, and
 * notifications are saved as JSON in a preference string. Most calls read AppSetting.Member and
 * dereference MemberId or SchemeId, so Login must succeed before any download, favourite or
 * logging method runs. Each download clears its list before the await and refills it from the
 * response, so the list is empty while the call runs and stays empty if the call fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ClubWebApi;
using ElvaDex.Droid;
using Newtonsoft.Json;

namespace ElvaDex
{
    /// <summary>
    /// All state here is static, and the lists are mutated in place rather than replaced, so any
    /// screen holding one of these references sees every clear, refill and favourite change.
    /// </summary>
    public static class ElvaDexManager
    {
        #region Offer Lists

        /// <summary>
        /// Replaced on each DownloadAllOffers call, whether the search was by text or by category.
        /// </summary>
        public static List<ShortOfferModel> AllOfferList = new List<ShortOfferModel>();
        public static List<ShortOfferModel> FeaturedOfferList = new List<ShortOfferModel>();
        public static List<ShortOfferModel> NewOfferList = new List<ShortOfferModel>();
        public static List<ShortOfferModel> NearOfferList = new List<ShortOfferModel>();
        public static List<ShortOfferModel> SuggestedOfferList = new List<ShortOfferModel>();
        public static List<ShortOfferModel> SavedOfferList = new List<ShortOfferModel>();

        #endregion

        #region Global Data Management

        /// <summary>
        /// Built fresh on every read. The six lists are joined in this order, and Distinct keeps
        /// the first item that is equal under OfferModelDistinctComparer, so an offer in both
        /// Featured and All is returned as the Featured instance. A Favourited value of null counts
        /// as not favourited.
        /// </summary>
        public static List<ShortOfferModel> FavouritesList
        {
            get
            {
                var result = new List<ShortOfferModel>();
                result.AddRange(FeaturedOfferList);
                result.AddRange(NewOfferList);
                result.AddRange(NearOfferList);
                result.AddRange(SuggestedOfferList);
                result.AddRange(SavedOfferList);
                result.AddRange(AllOfferList);

                return result.Distinct(new OfferModelDistinctComparer()).Where(x => x.Favourited == true).ToList();
            }
        }

        /// <summary>
        /// Wraps the featured list for a looping carousel. [A,B,C] becomes [C,A,B,C,A], with a copy
        /// of the last item in front and the first item at the end. With zero or one item, the same
        /// list instance is returned, not a copy.
        /// </summary>
        public static List<ShortOfferModel> FeaturedCarouselList
        {
            get
            {
                if (FeaturedOfferList == null || FeaturedOfferList.Count <= 1)
                    return FeaturedOfferList;

                // The copy keeps FeaturedOfferList itself unchanged, because other code and
                // FavouritesList read it.
                var result = new List<ShortOfferModel>(FeaturedOfferList);
                result.Insert(0, result.Last());
                // After the insert, index 1 holds the original first item, so this appends the
                // first item and not the second.
                result.Add(result[1]);

                return result;
            }
        }

        #endregion

        #region Notification Management

        /// <summary>
        /// Never returns null. A missing preference, JSON that fails to parse (the message is
        /// written to the console) or the literal JSON null all give an empty list.
        /// </summary>
        public static List<CM_Notifications> ReadNotifications()
        {
            var json = PrefManager.ReadPrefString(Constants.PREF_NOTIFICATIONS);
            if (string.IsNullOrEmpty(json))
                return new List<CM_Notifications>();

            // With Ignore, JSON properties that are null leave the matching object properties at
            // their defaults instead of setting them.
            var settings = new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            try
            {
                var result = JsonConvert.DeserializeObject<List<CM_Notifications>>(json, settings);
                if (result != null)
                    return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return new List<CM_Notifications>();
        }

        /// <summary>
        /// The whole list is written as one string, replacing whatever was stored.
        /// ReadNotifications reads it back with the same null handling.
        /// </summary>
        public static void SaveNotifications(List<CM_Notifications> notifications)
        {
            var settings = new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            var json = JsonConvert.SerializeObject(notifications, settings);
            if (string.IsNullOrEmpty(json))
                return;

            PrefManager.SavePrefString(Constants.PREF_NOTIFICATIONS, json);
        }

        #endregion

        #region External Extensions

        /// <summary>
        /// Finds the enum field whose name matches the value and returns its DisplayAttribute Name,
        /// falling back to the value's own name when the field has no attribute.
        /// </summary>
        public static string GetEnumDisplayName(this Enum value)
        {
            var att = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).SingleOrDefault() as DisplayAttribute;

            if (att != null)
                return att.Name;

            return value.ToString();
        }

        /// <summary>
        /// Returns "" rather than null when there is no attribute or no GroupName, so IsSubCategory
        /// and IsGroupCategory can call Contains directly.
        /// </summary>
        public static string GetEnumDisplayGroupName(this Enum value)
        {
            var att = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).SingleOrDefault() as DisplayAttribute;

            if (att == null)
                return "";

            if (att.GroupName == null)
                return "";

            return att.GroupName;
        }

        /// <summary>
        /// Returns 0 when there is no attribute. RedemptionText uses the result as an index into
        /// its template arrays.
        /// </summary>
        public static int GetEnumDisplayOrder(this Enum value)
        {
            var att = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).SingleOrDefault() as DisplayAttribute;

            if (att == null)
                return 0;

            return att.Order;
        }

        /// <summary>
        /// Returns "" when the field has no attribute or no Prompt. GetSearchBarHint treats "" as a
        /// signal to use the default hint.
        /// </summary>
        public static string GetEnumDisplayPrompt(this Enum value)
        {
            var att = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).SingleOrDefault() as DisplayAttribute;

            if (att == null)
                return "";

            if (att.Prompt == null)
                return "";

            return att.Prompt;
        }

        /// <summary>
        /// Returns "" when the field has no attribute or no ShortName. DownloadAllOffers appends a
        /// non-empty result to category searches.
        /// </summary>
        public static string GetEnumDisplayShortName(this Enum value)
        {
            var att = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).SingleOrDefault() as DisplayAttribute;

            if (att == null)
                return "";

            if (att.ShortName == null)
                return "";

            return att.ShortName;
        }

        /// <summary>
        /// Returns "" when the field has no attribute or no Description. GetOrderIndex parses the
        /// result as comma-separated numbers.
        /// </summary>
        public static string GetEnumDisplayDescription(this Enum value)
        {
            var att = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).SingleOrDefault() as DisplayAttribute;

            if (att == null)
                return "";

            if (att.Description == null)
                return "";

            return att.Description;
        }

        /// <summary>
        /// A null category gives "", so callers can pass an unset filter without checking.
        /// </summary>
        public static string GetTitle(this Enums.CategoryType? category, bool inSubCategoryList)
        {
            if (!category.HasValue)
                return "";

            return category.Value.GetTitle(inSubCategoryList);
        }

        /// <summary>
        /// The display Name can hold two titles separated by ';'. With Name "A;B", the sub-category
        /// list shows "B" and everywhere else shows "A". With Name "A", both show "A". Text after a
        /// second ';' is ignored.
        /// </summary>
        public static string GetTitle(this Enums.CategoryType category, bool inSubCategoryList)
        {
            string result = category.GetEnumDisplayName();
            string[] datas = result.Split(';');
            if (datas.Length > 1 && inSubCategoryList)
                result = datas[1];
            else
                result = datas[0];

            return result;
        }

        /// <summary>
        /// A null category gives -1, the same value as an unparsable index.
        /// </summary>
        public static int GetOrderIndex(this Enums.CategoryType? category, bool inSubCategoryList)
        {
            if (!category.HasValue)
                return -1;

            return category.Value.GetOrderIndex(inSubCategoryList);
        }

        /// <summary>
        /// The Description holds comma-separated sort positions. "3,1" gives 3 normally and 1 in
        /// the sub-category list, while "3" gives 3 in both. An empty Description splits to [""],
        /// which fails to parse, so the result is -1.
        /// </summary>
        public static int GetOrderIndex(this Enums.CategoryType category, bool inSubCategoryList)
        {
            string result = category.GetEnumDisplayDescription();
            string[] datas = result.Split(',');
            if (datas.Length > 1 && inSubCategoryList)
                result = datas[1];
            else
                result = datas[0];


            int index = -1;
            if (int.TryParse(result, out index))
                return index;

            return -1;
        }

        /// <summary>
        /// A GroupName containing both "1" and "0" makes IsSubCategory and IsGroupCategory both
        /// true. A missing GroupName makes both false.
        /// </summary>
        public static bool IsSubCategory(this Enums.CategoryType category)
        {
            string result = category.GetEnumDisplayGroupName();
            return result.Contains("1");
        }

        public static bool IsGroupCategory(this Enums.CategoryType category)
        {
            string result = category.GetEnumDisplayGroupName();
            return result.Contains("0");
        }

        /// <summary>
        /// The Prompt is used as a format string, with {0} filled by the member's first name. This
        /// needs AppSetting.Member to be set.
        /// </summary>
        public static string GetSearchBarHint(this Enums.CategoryType category)
        {
            string result = category.GetEnumDisplayPrompt();
            if (string.IsNullOrEmpty(result))
                return GetSearchBarHintDefault();

            return string.Format(result, AppSetting.Member.Firstname);
        }

        /// <summary>
        /// Buckets by local hour: 6 to 11 uses "this morning", 17 to 23 uses "this evening", and 0
        /// to 5 and 12 to 16 use "today". At 05:30 the hint ends "today {name}?".
        /// </summary>
        public static string GetSearchBarHintDefault()
        {
            string baseHint = "What are you looking for ";
            DateTime now = DateTime.Now;
            if (now.Hour >= 6 && now.Hour < 12)
                return string.Format(baseHint + "this morning {0}?", AppSetting.Member.Firstname);
            else if (now.Hour >= 17)
                return string.Format(baseHint + "this evening {0}?", AppSetting.Member.Firstname);
            else
                return string.Format(baseHint + "today {0}?", AppSetting.Member.Firstname);
        }

        /// <summary>
        /// Unlike the other hints, this one has no member name, so it needs no logged-in member.
        /// </summary>
        public static string GetSearchBarHintNearOffers()
        {
            return "What are you looking for today?";
        }

        #endregion

        #region WebApi Downloading

        //Setup
        public static async Task<bool> Login(string email, string password, bool showMessage = true)
        {
            // Login returns false after clearing AppSetting.Email on every failure path, and true
            // only once the member, exclusions, names and credentials are stored. With showMessage
            // false, no loading indicator or alert is shown, even when offline.
            var online = await IsOnline();
            if (!online)
            {
                if (showMessage)
                    DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            if (showMessage)
                DialogsHelper.ShowLoading("Logging in...");

            try
            {
                var memberLoginObj = await MemberClient.Instance.LoginAsync(email, password);
                // A null response is treated as a failed login and shown with the generic login
                // error message.
                if (memberLoginObj == null)
                {
                    if (showMessage)
                    {
                        DialogsHelper.HideLoading();
                        DialogsHelper.Alert(Constants.MESSAGE_LOGIN_ERROR, "ElvaDex");
                    }

                    AppSetting.Email = "";
                    return false;
                }

                // A non-empty Errormessage from the server is shown as it is and ends the login.
                if (!string.IsNullOrEmpty(memberLoginObj.Errormessage))
                {
                    if (showMessage)
                    {
                        DialogsHelper.HideLoading();
                        DialogsHelper.Alert(memberLoginObj.Errormessage, "ElvaDex");
                    }

                    AppSetting.Email = "";
                    return false;
                }

                // Member is set before the exclusions request. If that request throws, the catch
                // returns false, but AppSetting.Member already holds the new member.
                AppSetting.Member = memberLoginObj.Member;
                var exclusionResult = await MemberClient.Instance.GetCategoryExclusionsAsync(AppSetting.Member.MemberId.Value);
                // Exclusions are replaced only when the response has M_Item2. Otherwise the
                // previous ExcludedSubCategories stay in place. Each integer is cast straight to
                // CategoryType.
                if (exclusionResult != null && exclusionResult.M_Item2 != null)
                {
                    AppSetting.ExcludedSubCategories = exclusionResult.M_Item2.Select(x => (Enums.CategoryType)x).ToList();
                }

                // Raised on every successful login, so offer screens know to reload for the new
                // member.
                AppSetting.ShouldRefreshOffers = true;

                // The names are normalised here once, because the search hints insert Firstname
                // directly.
                AppSetting.Member.Firstname = StringHelper.ToNormalCase(AppSetting.Member.Firstname);
                AppSetting.Member.Surname = StringHelper.ToNormalCase(AppSetting.Member.Surname);

                AppSetting.ClientName = memberLoginObj.ClientName;
                AppSetting.Email = email;
                AppSetting.Password = password;

                if (showMessage)
                    DialogsHelper.HideLoading();
            }
            catch (Exception e)
            {
                // Any exception in the try block ends here, including failures of the exclusions
                // request after the member was already accepted.
                if (showMessage)
                {
                    DialogsHelper.HideLoading();
                    DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                }

                AppSetting.Email = "";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike Login, this always shows the loading indicator and alerts. It succeeds only when
        /// SaveSuccess is Success, and a null status counts as failure.
        /// </summary>
        public static async Task<bool> AuthenticateUserAndToken(Guid memberId, Guid tokenId)
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            DialogsHelper.ShowLoading("Authenticating...");
            try
            {
                var saveStatus = await MemberClient.Instance.AuthenticateUserAndTokenAsync(memberId, tokenId);

                // The loading indicator is hidden before either outcome. The alert is awaited, so
                // false is returned only after the user dismisses it.
                DialogsHelper.HideLoading();
                if (saveStatus == null || saveStatus.SaveSuccess != SaveStatusDTOSaveSuccess.Success)
                {
                    var message = Constants.MESSAGE_NETWORK_ERROR;
                    // The server's ErrorMessage is preferred when present. Otherwise the generic
                    // network error is shown.
                    if (saveStatus != null && saveStatus.ErrorMessage != null)
                        message = saveStatus.ErrorMessage;

                    await DialogsHelper.AlertAsync(message, "ElvaDex");
                    return false;
                }
            }
            catch (Exception)
            {
                DialogsHelper.HideLoading();
                await DialogsHelper.AlertAsync(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the update link when the user should update, "" when offline, and null when
        /// there is no update, the user declines or earlier ignored it, or any error occurs.
        /// </summary>
        public static async Task<string> CheckForAppUpdate(AppUpdateType type, string version)
        {
            var isOnline = await IsOnline();
            if (!isOnline)
                return "";

            try
            {
                var result = await MemberClient.Instance.CheckForAppUpdateAsync(type, version);
                if (result != null && result.Size != AppUpdateSize.NoUpdate)
                {
                    bool shouldUpdate = false;

                    string ignoredVersion = "";
                    ignoredVersion = PrefManager.ReadPrefString(Constants.PREF_UPDATE_IGNORED_VERSION);
                    // A minor update is offered once per version. Declining stores that version,
                    // so offering "2.1" again returns null with no dialog, while "2.2" asks again.
                    // Only the most recently declined version is remembered.
                    if (result.Size == AppUpdateSize.Minor)
                    {
                        if (string.IsNullOrEmpty(ignoredVersion) || !ignoredVersion.Equals(result.Version))
                        {
                            var confirm = await DialogsHelper.ConfirmAlert(result.Message, "ElvaDex");
                            if (confirm)
                            {
                                shouldUpdate = true;
                            }
                            else
                            {
                                PrefManager.SavePrefString(Constants.PREF_UPDATE_IGNORED_VERSION, result.Version);
                            }
                        }
                    }
                    else
                    {
                        // Any size other than NoUpdate or Minor gives the user no choice: the
                        // message is shown and the link is always returned.
                        await DialogsHelper.AlertAsync(result.Message, "ElvaDex");
                        shouldUpdate = true;
                    }

                    if (shouldUpdate)
                    {
                        return result.Link;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Also reached for a minor update the user declined or had already ignored, and after
            // any swallowed exception.
            return null;
        }

        //Offers
        public static async Task<bool> DownloadAllOffers(string searchText, bool isCategory = false)
        {
            // Searches either by free text or by category. Text goes to SearchParam, and category
            // ids go to CategoryIds.
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            if (isCategory)
            {
                // In category mode, searchText must hold the category's numeric value. A non-empty
                // ShortName is appended after a comma, except for HomeLifestyle, where the
                // ShortName replaces the number completely.
                var category = (Enums.CategoryType)int.Parse(searchText);
                var catWords = category.GetEnumDisplayShortName();
                if (!string.IsNullOrEmpty(catWords))
                {
                    if (category == Enums.CategoryType.HomeLifestyle)
                        searchText = catWords;
                    else
                        searchText = searchText + "," + catWords;
                }
            }

            try
            {
                var offerListObj = new SearchObject();
                offerListObj.Id = AppSetting.Member.MemberId;
                offerListObj.SchemeId = AppSetting.Member.SchemeId;
                // int.MaxValue asks for every result in one page. DistanceType and Radius 0 are
                // always sent, and Lat and Lng only when a search location exists, with SearchLng
                // read assuming it is set together with SearchLat.
                offerListObj.Pagesize = int.MaxValue;
                offerListObj.DistanceType = (int)AppSetting.DistanceUnit;
                offerListObj.Radius = 0;
                if (AppSetting.SearchLat.HasValue)
                {
                    offerListObj.Lat = AppSetting.SearchLat.Value.ToString();
                    offerListObj.Lng = AppSetting.SearchLng.Value.ToString();
                }

                if (isCategory)
                    offerListObj.CategoryIds = searchText;
                else
                    offerListObj.SearchParam = searchText;

                // Cleared before the request, so a failed or empty search leaves AllOfferList
                // empty rather than showing the previous results.
                AllOfferList.Clear();

                var allOffers = await OfferClient.Instance.GetAllOffersAsync(offerListObj);
                if (allOffers != null)
                {
                    AllOfferList.AddRange(allOffers);
                }
            }
            catch
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Runs the five home downloads one after another, with the fromHome page sizes where the
        /// method accepts them. Their bool results are ignored, so this returns true even when some
        /// failed, and false only if an exception escapes one of them.
        /// </summary>
        public static async Task<bool> DownloadHomeOffers()
        {
            try
            {
                await DownloadFeaturedOffers();
                await DownloadNewOffers(true);
                await DownloadNearOffers(true);
                await DownloadSuggestedOffers();
                await DownloadSavedOffers(true);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// No connectivity check is made here. The request asks for 4 offers, and the loop also
        /// caps the list at 4 if more come back.
        /// </summary>
        public static async Task<bool> DownloadFeaturedOffers()
        {
            try
            {
                FeaturedOfferList.Clear();

                var featuredOffers = await OfferClient.Instance.GetFeaturedOffersForSchemeAsync(AppSetting.Member.SchemeId.Value, AppSetting.Member.MemberId.Value, 4, 0);
                if (featuredOffers != null)
                {
                    for (int i = 0; i < Math.Min(4, featuredOffers.Count); i++)
                    {
                        FeaturedOfferList.Add(featuredOffers[i]);
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for 4 offers for the home screen and 40 otherwise. Distance unit and radius are
        /// sent only together with a location.
        /// </summary>
        public static async Task<bool> DownloadNewOffers(bool fromHome = false)
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            try
            {
                var offerListObj = new SearchObject();
                offerListObj.Id = AppSetting.Member.MemberId;
                offerListObj.SchemeId = AppSetting.Member.SchemeId;
                offerListObj.Pagesize = fromHome ? 4 : 40;

                if (AppSetting.SearchLat.HasValue)
                {
                    offerListObj.Lat = AppSetting.SearchLat.Value.ToString();
                    offerListObj.Lng = AppSetting.SearchLng.Value.ToString();
                    offerListObj.DistanceType = (int)AppSetting.DistanceUnit;
                    offerListObj.Radius = AppSetting.Radius;
                }

                NewOfferList.Clear();

                var newOffers = await OfferClient.Instance.GetLatestOffersAsync(offerListObj);
                if (newOffers != null)
                {
                    NewOfferList.AddRange(newOffers);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for 3 offers for the home screen and all of them otherwise. The location filter is
        /// applied only when a search location exists.
        /// </summary>
        public static async Task<bool> DownloadNearOffers(bool fromHome = false)
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            try
            {
                var offerListObj = new SearchObject();
                offerListObj.Id = AppSetting.Member.MemberId;
                offerListObj.SchemeId = AppSetting.Member.SchemeId;
                offerListObj.Pagesize = fromHome ? 3 : int.MaxValue;

                if (AppSetting.SearchLat.HasValue)
                {
                    offerListObj.Lat = AppSetting.SearchLat.Value.ToString();
                    offerListObj.Lng = AppSetting.SearchLng.Value.ToString();
                    offerListObj.DistanceType = (int)AppSetting.DistanceUnit;
                    offerListObj.Radius = AppSetting.Radius;
                }

                NearOfferList.Clear();

                var nearOffers = await OfferClient.Instance.OffersNearYouAsync(offerListObj);
                if (nearOffers != null)
                {
                    NearOfferList.AddRange(nearOffers);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lat and Lng are passed as null when no search location exists, while Radius and
        /// DistanceUnit are always sent.
        /// </summary>
        public static async Task<bool> DownloadSuggestedOffers()
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            try
            {
                SuggestedOfferList.Clear();

                var currentLat = AppSetting.SearchLat.HasValue ? AppSetting.SearchLat.Value.ToString() : null;
                var currentLng = AppSetting.SearchLng.HasValue ? AppSetting.SearchLng.Value.ToString() : null;

                var suggestedOffers = await OfferClient.Instance.GetSuggestedOffersAsync(AppSetting.Member.SchemeId.Value, 4, AppSetting.Member.MemberId.Value, 0, null, null, currentLat, currentLng, AppSetting.Radius, (int)AppSetting.DistanceUnit);
                if (suggestedOffers != null)
                {
                    SuggestedOfferList.AddRange(suggestedOffers);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for 2 offers for the home screen and all of them otherwise. Only the member id is
        /// sent, with no scheme or location.
        /// </summary>
        public static async Task<bool> DownloadSavedOffers(bool fromHome = false)
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            try
            {
                var offerListObj = new SearchObject();
                offerListObj.Id = AppSetting.Member.MemberId;
                offerListObj.Pagesize = fromHome ? 2 : int.MaxValue;

                SavedOfferList.Clear();

                var savedOffers = await OfferClient.Instance.GetSavedOffersAsync(offerListObj);
                if (savedOffers != null)
                {
                    SavedOfferList.AddRange(savedOffers);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives no result to the caller, so the only outcome signal is the model's Favourited
        /// value after the await.
        /// </summary>
        public static async Task ToggleFavourite(this ShortOfferModel offer)
        {
            if (!offer.OfferId.HasValue)
                return;

            // A null Favourited is treated as false, so the first toggle always sets it to true.
            // A toggle that fails (offline or refused) is put back.
            offer.Favourited = !(offer.Favourited == true);
            if (!await BroadcastFavourite(offer.OfferId.Value, offer.LocationId.Value, offer.Favourited == true))
                offer.Favourited = !(offer.Favourited == true);
        }

        /// <summary>
        /// Returns the outcome. The DTO is not held in any cached list, but BroadcastFavourite
        /// still updates the cached ShortOfferModel entries with the same OfferId.
        /// </summary>
        public static async Task<bool> ToggleFavourite(this CM_OfferDTO offer)
        {
            if (!offer.OfferId.HasValue)
                return false;

            offer.Favourite = !(offer.Favourite == true);
            var result = await BroadcastFavourite(offer.OfferId.Value, offer.LocationId.Value, offer.Favourite == true);
            if (!result)
                offer.Favourite = !(offer.Favourite == true);

            return result;
        }

        /// <summary>
        /// The server call carries no target state. The favourite argument only picks the loading
        /// text and the value written into the cached lists.
        /// </summary>
        private static async Task<bool> BroadcastFavourite(int offerId, int locationId, bool favourite)
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return false;
            }

            DialogsHelper.ShowLoading(favourite ? "Adding to Favourites" : "Removing from Favourites");
            try
            {
                var saveStatus = await OfferClient.Instance.ToggleFavouriteAsync(AppSetting.Member.MemberId.Value, offerId, locationId);

                DialogsHelper.HideLoading();
                // A null status gets the generic network error. A refused status shows the
                // server's own ErrorMessage.
                if (saveStatus == null)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                    return false;
                }
                else if (saveStatus.SaveSuccess != SaveStatusDTOSaveSuccess.Success)
                {
                    DialogsHelper.Alert(saveStatus.ErrorMessage, "ElvaDex");
                    return false;
                }
            }
            catch
            {
                DialogsHelper.HideLoading();
                DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                return false;
            }

            // The cached lists are updated once the server has toggled, so a failed call leaves
            // them as they were; the caller puts its own model back.
            FeaturedOfferList.Where(x => x.EqualOfferId(offerId)).ToList().ForEach((x) => x.Favourited = favourite);
            // Matching is by OfferId alone, so entries for every location of that offer, in every
            // list, take the new value.
            NewOfferList.Where(x => x.EqualOfferId(offerId)).ToList().ForEach((x) => x.Favourited = favourite);
            NearOfferList.Where(x => x.EqualOfferId(offerId)).ToList().ForEach((x) => x.Favourited = favourite);
            SuggestedOfferList.Where(x => x.EqualOfferId(offerId)).ToList().ForEach((x) => x.Favourited = favourite);
            SavedOfferList.Where(x => x.EqualOfferId(offerId)).ToList().ForEach((x) => x.Favourited = favourite);
            AllOfferList.Where(x => x.EqualOfferId(offerId)).ToList().ForEach((x) => x.Favourited = favourite);

            return true;
        }

        /// <summary>
        /// Fire-and-forget: async void cannot be awaited, and failures are swallowed. When offline
        /// it returns silently, with no alert. sendPush is always false here.
        /// </summary>
        public static async void LogOfferHistory(int offerId, int locationId, bool viewOnly, bool redButtonClicked = false)
        {
            var online = await IsOnline();
            if (!online)
                return;

            bool sendPush = false;
            try
            {
                await OfferClient.Instance.LogOfferHistoryAsync(AppSetting.Member.MemberId.Value, offerId, locationId, viewOnly, redButtonClicked, sendPush);
            }
            catch (Exception)
            {
                //No need to show alert
            }
        }

        /// <summary>
        /// Unlike LogOfferHistory, this alerts when offline, but request errors are still swallowed
        /// without an alert.
        /// </summary>
        public static async void LogOfferSavings(int offerId, int locationId, decimal amount)
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return;
            }

            try
            {
                await OfferClient.Instance.LogOfferSavingsAsync(AppSetting.Member.MemberId.Value, offerId, locationId, amount);
            }
            catch (Exception)
            {
                //No need to show alert
            }
        }

        /// <summary>
        /// Never returns null. Offline, a null response or an exception all give an empty list, and
        /// only the offline case shows an alert.
        /// </summary>
        public static async Task<List<CM_MonthlySavings>> GetOfferSavings()
        {
            var online = await IsOnline();
            if (!online)
            {
                DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                return new List<CM_MonthlySavings>();
            }

            try
            {
                var result = await OfferClient.Instance.GetOfferSavingsAsync(AppSetting.Member.MemberId.Value);
                if (result == null)
                    return new List<CM_MonthlySavings>();

                return result.ToList();
            }
            catch (Exception)
            {
                //No need to show alert
                return new List<CM_MonthlySavings>();
            }
        }

        #endregion

        #region Offer

        /// <summary>
        /// Returns false when either id is null, so two offers without ids never count as equal.
        /// </summary>
        public static bool EqualOfferId(this ShortOfferModel offer, int? offerId)
        {
            if (offer.OfferId.HasValue && offerId.HasValue)
                return offer.OfferId.Value == offerId.Value;

            return false;
        }

        /// <summary>
        /// Returns "" for a missing or undefined redemption type. FreeText returns RedemptionString
        /// as it is. Every other type fills a template chosen by the type's display Order and
        /// replaces its placeholders with the scheme name, merchant name, code and
        /// RedemptionString3.
        /// </summary>
        public static string RedemptionText(this CM_OfferDTO offer, bool isWhiteString = false)
        {
            if (!offer.RedeemType.HasValue)
                return "";

            if (!Enum.IsDefined(typeof(Enums.RedemptionType), offer.RedeemType.Value))
                return "";

            var redemptionType = (Enums.RedemptionType)offer.RedeemType.Value;
            if (redemptionType == Enums.RedemptionType.FreeText)
                return offer.RedemptionString;

            // The display Order is used as the array index, so a type without a DisplayAttribute
            // uses the first template.
            var template = isWhiteString ? Constants.REDEMPTION_WHITE_TEXTS[redemptionType.GetEnumDisplayOrder()] : Constants.REDEMPTION_TEXTS[redemptionType.GetEnumDisplayOrder()];
            // SCHEME_NAMES is indexed by the member's SchemeId. string.Replace with a null value
            // removes the placeholder, so a missing Code or RedemptionString3 leaves a gap instead
            // of throwing.
            template = template.Replace(Constants.STRING_KEY_SCHEME_NAME, Constants.SCHEME_NAMES[AppSetting.Member.SchemeId.Value]);
            template = template.Replace(Constants.STRING_KEY_OFFER_TITLE, offer.MerchantName);
            template = template.Replace(Constants.STRING_KEY_CODE, offer.Code);
            template = template.Replace(Constants.STRING_KEY_TELEPHONE, offer.RedemptionString3);

            return template;
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Read means the Sent record has a DateRead. A notification with no Sent record counts as
        /// unread.
        /// </summary>
        public static bool Viewed(this CM_Notifications notification)
        {
            if (notification.Sent != null)
                return notification.Sent.DateRead.HasValue;

            return false;
        }

        #endregion

        #region Checking Online

        /// <summary>
        /// The platform connectivity check runs on a thread-pool thread, so the caller's thread
        /// does not block. The captured flag is read only after the await, once the check has
        /// written it.
        /// </summary>
        public static async Task<bool> IsOnline()
        {
            var isOnline = true;
            await Task.Run(() =>
            {
                isOnline = OSHelper.IsInternetConnected();
            });

            return isOnline;
        }

        #endregion
    }
}
