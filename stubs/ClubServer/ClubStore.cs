// Stands in for the club's server (the real one can't be had): its data, held in memory and loaded from
// data.json, and the work each web API call does on it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ClubWebApi;
using Enums;
using Newtonsoft.Json;

namespace ClubServer
{
    public class CardRecord
    {
        public string CardNumber;
        public int SchemeId;
        public DateTime ExpiryDate;
        public string ClientName;
        public Guid? MemberId;
    }

    /// <summary>An offer at a location on a date: a favourite, a visit or a saving.</summary>
    public class OfferEntry
    {
        public int OfferId;
        public int LocationId;
        public bool ViewOnly;
        public bool RedButtonClicked;
        public decimal Amount;
        public DateTime Date;
    }

    public class MemberRecord
    {
        public CM_Members Member;
        public List<int> ExcludedCategories = new List<int>();
        public List<OfferEntry> Favourites = new List<OfferEntry>();
        public List<OfferEntry> History = new List<OfferEntry>();
        public List<OfferEntry> Savings = new List<OfferEntry>();
        /// <summary>The notifications handed to the member, with the date each was read.</summary>
        public Dictionary<int, DateTime?> Notifications = new Dictionary<int, DateTime?>();
        public List<string> Stats = new List<string>();
    }

    public class MerchantRecord
    {
        public int Id;
        public string Name;
        public List<CM_Merchantlocations> Locations = new List<CM_Merchantlocations>();
    }

    /// <summary>An offer as the server keeps it: CM_OfferDTO plus the schemes it is offered to.</summary>
    public class OfferRecord : CM_OfferDTO
    {
        public List<int> Schemes = new List<int>();
    }

    public class ClubStore
    {
        public List<MemberRecord> Members = new List<MemberRecord>();
        public List<CardRecord> Cards = new List<CardRecord>();
        public List<MerchantRecord> Merchants = new List<MerchantRecord>();
        public List<OfferRecord> Offers = new List<OfferRecord>();
        public List<CM_Offerratings> Ratings = new List<CM_Offerratings>();
        public List<CM_Notifications> Notifications = new List<CM_Notifications>();
        public List<CM_AppUpdate> AppUpdates = new List<CM_AppUpdate>();
        /// <summary>Postcode → addresses, each one line of comma-separated fields (line 1, line 2, area, district, region, city, county).</summary>
        public Dictionary<string, List<string>> Addresses = new Dictionary<string, List<string>>();
        public List<ContactUsObject> ContactMessages = new List<ContactUsObject>();
        public List<SuggestAVenueObject> VenueSuggestions = new List<SuggestAVenueObject>();
        public List<string> PasswordResets = new List<string>();

        public static ClubStore Load()
        {
            return JsonConvert.DeserializeObject<ClubStore>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        }

        // Members

        public MembersMasterObject Login(string email, string password)
        {
            var record = FindByEmail(email);
            if (record == null || record.Member.Password != password)
                return new MembersMasterObject { Errormessage = "The email address or password you entered is incorrect." };

            return new MembersMasterObject { Member = Public(record), ClientName = Card(record.Member.CardNumber)?.ClientName };
        }

        public SaveStatusDTO Register(CM_Members member)
        {
            if (FindByEmail(member.Email) != null)
                return Failure("A member with this email address already exists.");

            var header = CheckCard(member.CardNumber, null);
            if (header.ReturnCode != MessageHeaderReturnCode.None)
                return Failure(header.DisplayMessage);

            var record = new MemberRecord { Member = Copy<CM_Members>(member) };
            record.Member.MemberId = Guid.NewGuid();
            record.Member.TokenId = Guid.NewGuid();
            record.Member.MemberName = member.Firstname + " " + member.Surname;
            Members.Add(record);
            return GiveCard(record, Card(member.CardNumber));
        }

        public SaveStatusDTO UpdateMember(CM_Members member)
        {
            var record = member.MemberId.HasValue ? Find(member.MemberId.Value) : null;
            if (record == null)
                return Failure("We could not find your account.");

            var other = FindByEmail(member.Email);
            if (other != null && other != record)
                return Failure("A member with this email address already exists.");

            var m = record.Member;
            m.Firstname = member.Firstname;
            m.Surname = member.Surname;
            m.MemberName = member.Firstname + " " + member.Surname;
            m.Email = member.Email;
            if (!string.IsNullOrEmpty(member.Password))
                m.Password = member.Password;
            m.Address = member.Address;
            m.Address2 = member.Address2;
            m.City = member.City;
            m.County = member.County;
            m.PostCode = member.PostCode;
            m.CountryId = member.CountryId ?? m.CountryId;
            m.CountryName = member.CountryName ?? m.CountryName;
            m.ContactNumber = member.ContactNumber;
            m.MobileNumber = member.MobileNumber;
            return Saved(record);
        }

        public SaveStatusDTO ForgotPassword(string email)
        {
            var record = FindByEmail(email);
            if (record == null)
                return Failure("We could not find a member with this email address.");

            PasswordResets.Add(record.Member.Email);
            return Success();
        }

        public SaveStatusDTO AuthenticateUserAndToken(Guid memberId, Guid tokenId)
        {
            var record = Find(memberId);
            if (record == null || record.Member.TokenId != tokenId)
                return Failure("Your session has expired. Please log in again.");

            return Success();
        }

        public TupleOfStringAndIEnumerableOfInt32 GetCategoryExclusions(Guid memberId)
        {
            var record = Find(memberId);
            return record == null ? null : new TupleOfStringAndIEnumerableOfInt32 { M_Item2 = new ObservableCollection<int>(record.ExcludedCategories) };
        }

        /// <summary>The app sends the sub categories the member excludes (the ones left unticked).</summary>
        public SaveStatusDTO UpdateCategoryExclusions(Guid memberId, string categoryIds)
        {
            var record = Find(memberId);
            if (record == null)
                return Failure("We could not find your account.");

            record.ExcludedCategories = Ids(categoryIds);
            return Success();
        }

        public ObservableCollection<CM_Notifications> GetNotifications(Guid memberId)
        {
            var record = Find(memberId);
            if (record == null)
                return null;

            var result = Notifications.Where(x => !record.Notifications.ContainsKey(x.Id.Value)).OrderBy(x => x.Created).ToList();
            result.ForEach(x => record.Notifications[x.Id.Value] = null);
            return new ObservableCollection<CM_Notifications>(result);
        }

        public SaveStatusDTO MarkNotificationAsRead(int notificationId, Guid memberId)
        {
            var record = Find(memberId);
            if (record == null || !Notifications.Any(x => x.Id == notificationId))
                return Failure("We could not find this notification.");

            record.Notifications[notificationId] = DateTime.Now;
            return Success();
        }

        public SaveStatusDTO LogUserStat(Guid memberId, int deviceType, int statType)
        {
            var record = Find(memberId);
            if (record == null)
                return Failure("We could not find your account.");

            record.Stats.Add(string.Format(CultureInfo.InvariantCulture, "{0:s} device {1} stat {2}", DateTime.Now, deviceType, statType));
            return Success();
        }

        /// <summary>The newest active release for that platform when it is newer than the version asked about.</summary>
        public CM_AppUpdate CheckForAppUpdate(AppUpdateType type, string version)
        {
            var latest = AppUpdates.Where(x => x.Type == type && x.Active).OrderByDescending(x => ParseVersion(x.Version)).FirstOrDefault();
            if (latest != null && ParseVersion(latest.Version) > ParseVersion(version))
                return latest;

            return new CM_AppUpdate { Type = type, Version = version, Size = AppUpdateSize.NoUpdate };
        }

        public AddressLookupObject GetAddress(string postcode)
        {
            var key = Addresses.Keys.FirstOrDefault(x => PostcodeKey(x) == PostcodeKey(postcode));
            return new AddressLookupObject { Addresses = new ObservableCollection<string>(key == null ? new List<string>() : Addresses[key]) };
        }

        public SaveStatusDTO ContactUs(ContactUsObject message)
        {
            ContactMessages.Add(message);
            return Success();
        }

        public SaveStatusDTO SuggestAVenue(SuggestAVenueObject suggestion)
        {
            VenueSuggestions.Add(suggestion);
            return Success();
        }

        // Cards

        /// <summary>A card is valid when it is in the card book, not expired and not used by another member; an expired card is told as expired, also to its own member.</summary>
        public MessageHeader CheckCard(string cardNumber, Guid? memberId)
        {
            var card = Card(cardNumber);
            if (card == null)
                return new MessageHeader { ReturnCode = MessageHeaderReturnCode.NotFound, DisplayMessage = "We do not recognise this card number. Please check it and try again." };
            if (card.ExpiryDate < DateTime.Now)
                return new MessageHeader { ReturnCode = MessageHeaderReturnCode.Expired, DisplayMessage = "This card expired on " + card.ExpiryDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "." };
            if (card.MemberId.HasValue && card.MemberId != memberId)
                return new MessageHeader { ReturnCode = MessageHeaderReturnCode.AlreadyInUse, DisplayMessage = "This card is already registered to a member." };

            return new MessageHeader { ReturnCode = MessageHeaderReturnCode.None, ExpiryDate = card.ExpiryDate };
        }

        public SaveStatusDTO UpdateCard(string cardNumber, Guid memberId)
        {
            var record = Find(memberId);
            if (record == null)
                return Failure("We could not find your account.");

            var header = CheckCard(cardNumber, memberId);
            if (header.ReturnCode != MessageHeaderReturnCode.None)
                return Failure(header.DisplayMessage);

            return GiveCard(record, Card(cardNumber));
        }

        // Offer lists

        public ObservableCollection<ShortOfferModel> GetAllOffers(SearchObject search)
        {
            var hits = Search(search);
            return List(search, search.Lat == null ? hits : hits.OrderBy(x => x.Distance));
        }

        public ObservableCollection<ShortOfferModel> GetLatestOffers(SearchObject search)
        {
            return List(search, Search(search).OrderByDescending(x => x.Offer.CreatedDate));
        }

        public ObservableCollection<ShortOfferModel> OffersNearYou(SearchObject search)
        {
            return List(search, Search(search).Where(x => x.Distance.HasValue).OrderBy(x => x.Distance));
        }

        public ObservableCollection<ShortOfferModel> GetSuggestedOffers(int schemeId, int count, Guid memberId, int offset, string searchParam, string lat, string lng, int radius, int distanceType)
        {
            var search = new SearchObject { Id = memberId, SchemeId = schemeId, SearchParam = searchParam, Lat = lat, Lng = lng, Radius = radius, DistanceType = distanceType, Pagesize = count };
            var excluded = Find(memberId)?.ExcludedCategories ?? new List<int>();
            return List(search, Search(search).Where(x => !excluded.Contains(x.Offer.PrimaryCategory?.PrimaryId ?? 0)).OrderByDescending(x => x.Offer.CreatedDate).Skip(offset));
        }

        public ObservableCollection<ShortOfferModel> GetFeaturedOffers(int schemeId, Guid memberId, int count, int offset)
        {
            var search = new SearchObject { Id = memberId, SchemeId = schemeId, Pagesize = count };
            return List(search, Search(search).Where(x => x.Offer.MetaFeatured == true).OrderByDescending(x => x.Offer.CreatedDate).Skip(offset));
        }

        /// <summary>The member's favourites, the last one saved first, each at the location it was saved at.</summary>
        public ObservableCollection<ShortOfferModel> GetSavedOffers(SearchObject search)
        {
            var record = search.Id.HasValue ? Find(search.Id.Value) : null;
            if (record == null)
                return null;

            var hits = Enumerable.Reverse(record.Favourites).Where(x => Offer(x.OfferId) != null)
                .Select(x => new Hit { Offer = Offer(x.OfferId), Location = Location(Offer(x.OfferId), x.LocationId) });
            return List(search, hits);
        }

        // One offer

        public CM_OfferDTO SingleOffer(int offerId, int locationId, Guid memberId)
        {
            var offer = Offer(offerId);
            if (offer == null)
                return null;

            var result = Copy<CM_OfferDTO>(offer);
            var location = Location(offer, locationId);
            result.MerchantName = Merchant(offer).Name;
            result.Locations = new ObservableCollection<CM_Merchantlocations>(Merchant(offer).Locations.Select(Copy<CM_Merchantlocations>));
            result.LocationId = location.Id;
            result.LocationName = location.City;
            result.City = location.City;
            result.Lat = location.Lat;
            result.Lng = location.Lng;
            result.Favourite = Find(memberId)?.Favourites.Any(x => x.OfferId == offerId) == true;
            result.Ratings = new ObservableCollection<CM_Offerratings>(Ratings.Where(x => x.OfferId == offerId && x.IsPublished == true));
            result.AlreadyRated = Ratings.Any(x => x.OfferId == offerId && x.MemberId == memberId);
            return result;
        }

        public SaveStatusDTO ToggleFavourite(Guid memberId, int offerId, int locationId)
        {
            var record = Find(memberId);
            if (record == null || Offer(offerId) == null)
                return Failure("We could not find this offer.");

            if (record.Favourites.RemoveAll(x => x.OfferId == offerId) == 0)
                record.Favourites.Add(new OfferEntry { OfferId = offerId, LocationId = locationId, Date = DateTime.Now });
            return Success();
        }

        public SaveStatusDTO LogOfferHistory(Guid memberId, int offerId, int locationId, bool viewOnly, bool redButtonClicked)
        {
            var record = Find(memberId);
            if (record == null || Offer(offerId) == null)
                return Failure("We could not find this offer.");

            record.History.Add(new OfferEntry { OfferId = offerId, LocationId = locationId, ViewOnly = viewOnly, RedButtonClicked = redButtonClicked, Date = DateTime.Now });
            return Success();
        }

        public SaveStatusDTO LogOfferSavings(Guid memberId, int offerId, int locationId, decimal amount)
        {
            var record = Find(memberId);
            if (record == null || Offer(offerId) == null)
                return Failure("We could not find this offer.");

            record.Savings.Add(new OfferEntry { OfferId = offerId, LocationId = locationId, Amount = amount, Date = DateTime.Now });
            return Success();
        }

        /// <summary>The member's savings summed per calendar month, the latest month first.</summary>
        public ObservableCollection<CM_MonthlySavings> GetOfferSavings(Guid memberId)
        {
            var record = Find(memberId);
            if (record == null)
                return null;

            return new ObservableCollection<CM_MonthlySavings>(record.Savings.GroupBy(x => new DateTime(x.Date.Year, x.Date.Month, 1)).OrderByDescending(x => x.Key)
                .Select(x => new CM_MonthlySavings { Year = x.Key.Year, Month = CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(x.Key.Month), Total = x.Sum(s => s.Amount) }));
        }

        /// <summary>A new rating waits unpublished until the club approves it; a member rates an offer once.</summary>
        public SaveStatusDTO CreateRating(CM_Offerratings rating)
        {
            var record = rating.MemberId.HasValue ? Find(rating.MemberId.Value) : null;
            if (record == null || !rating.OfferId.HasValue || Offer(rating.OfferId.Value) == null)
                return Failure("We could not find this offer.");
            if (Ratings.Any(x => x.OfferId == rating.OfferId && x.MemberId == rating.MemberId))
                return Failure("You have already reviewed this offer.");

            rating.Id = Ratings.Select(x => x.Id ?? 0).DefaultIfEmpty().Max() + 1;
            rating.IsPublished = false;
            rating.AddedDate = rating.AddedDate ?? DateTime.Now;
            rating.MemberName = rating.MemberName ?? record.Member.MemberName;
            Ratings.Add(rating);
            return Success();
        }

        // Helpers

        private class Hit
        {
            public OfferRecord Offer;
            public CM_Merchantlocations Location;
            public double? Distance;
        }

        /// <summary>
        /// The offers of the search's scheme that match its text (title, merchant or plain description) and category ids (the
        /// primary category or any other), each at its nearest location, within the radius when one is given (0 = any distance).
        /// </summary>
        private IEnumerable<Hit> Search(SearchObject search)
        {
            var text = search.SearchParam?.Trim();
            var categories = Ids(search.CategoryIds);
            var from = Coordinates(search.Lat, search.Lng);
            var miles = search.DistanceType == (int)DistanceUnit.Miles;
            foreach (var offer in Offers)
            {
                if (offer.Active == false || (search.SchemeId.HasValue && !offer.Schemes.Contains(search.SchemeId.Value)))
                    continue;
                var description = Regex.Replace(offer.Description ?? "", "<[^>]*>", "");
                if (!string.IsNullOrEmpty(text) && !new[] { offer.Title, Merchant(offer).Name, description }.Any(x => x != null && x.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;
                if (categories.Count > 0 && !categories.Any(x => x == offer.PrimaryCategory?.PrimaryId || (offer.Categories != null && offer.Categories.Contains(x.ToString()))))
                    continue;

                var hit = new Hit { Offer = offer, Location = Location(offer, 0) };
                if (from != null)
                {
                    foreach (var location in Merchant(offer).Locations)
                    {
                        var to = Coordinates(location.Lat, location.Lng);
                        var distance = to == null ? (double?)null : Distance(from.Value, to.Value, miles);
                        if (distance.HasValue && (!hit.Distance.HasValue || distance < hit.Distance))
                        {
                            hit.Location = location;
                            hit.Distance = distance;
                        }
                    }
                    if (search.Radius > 0 && !(hit.Distance <= search.Radius))
                        continue;
                }
                yield return hit;
            }
        }

        /// <summary>The first page (Pagesize, default 20) of the hits as list items for the search's member.</summary>
        private ObservableCollection<ShortOfferModel> List(SearchObject search, IEnumerable<Hit> hits)
        {
            var favourites = search.Id.HasValue ? Find(search.Id.Value)?.Favourites : null;
            return new ObservableCollection<ShortOfferModel>(hits.Take(search.Pagesize ?? 20).Select(x => new ShortOfferModel
            {
                OfferId = x.Offer.OfferId,
                OfferName = x.Offer.Title,
                MerchantName = Merchant(x.Offer).Name,
                Code = x.Offer.Code,
                IconImageUrl = x.Offer.OfferImage,
                BannerImageUrl = x.Offer.BannerImage,
                LocationId = x.Location?.Id,
                LocationName = x.Location?.City,
                Address = x.Location?.Address,
                Lat = x.Location?.Lat,
                Lng = x.Location?.Lng,
                PrimaryCategory = x.Offer.PrimaryCategory,
                Favourited = favourites != null && favourites.Any(f => f.OfferId == x.Offer.OfferId),
            }));
        }

        private SaveStatusDTO GiveCard(MemberRecord record, CardRecord card)
        {
            card.MemberId = record.Member.MemberId;
            record.Member.CardNumber = card.CardNumber;
            record.Member.ExpiryDate = card.ExpiryDate;
            record.Member.SchemeId = card.SchemeId;
            return Saved(record);
        }

        private SaveStatusDTO Saved(MemberRecord record)
        {
            return new SaveStatusDTO { SaveSuccess = SaveStatusDTOSaveSuccess.Success, Id = record.Member.MemberId, SchemeId = record.Member.SchemeId, Member = Public(record) };
        }

        private static SaveStatusDTO Success()
        {
            return new SaveStatusDTO { SaveSuccess = SaveStatusDTOSaveSuccess.Success };
        }

        private static SaveStatusDTO Failure(string message)
        {
            return new SaveStatusDTO { SaveSuccess = SaveStatusDTOSaveSuccess.Failure, ErrorMessage = message };
        }

        /// <summary>The member as the API hands it out: without the password.</summary>
        private static CM_Members Public(MemberRecord record)
        {
            var member = Copy<CM_Members>(record.Member);
            member.Password = null;
            return member;
        }

        private MemberRecord Find(Guid memberId)
        {
            return Members.FirstOrDefault(x => x.Member.MemberId == memberId);
        }

        private MemberRecord FindByEmail(string email)
        {
            return Members.FirstOrDefault(x => string.Equals(x.Member.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private CardRecord Card(string cardNumber)
        {
            return Cards.FirstOrDefault(x => string.Equals(x.CardNumber, cardNumber?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private OfferRecord Offer(int offerId)
        {
            return Offers.FirstOrDefault(x => x.OfferId == offerId);
        }

        private MerchantRecord Merchant(OfferRecord offer)
        {
            return Merchants.First(x => x.Id == offer.MerchantId);
        }

        /// <summary>The merchant's location with that id, else its first one.</summary>
        private CM_Merchantlocations Location(OfferRecord offer, int locationId)
        {
            var locations = Merchant(offer).Locations;
            return locations.FirstOrDefault(x => x.Id == locationId) ?? locations.FirstOrDefault();
        }

        private static List<int> Ids(string commaList)
        {
            return (commaList ?? "").Split(',').Select(x => int.TryParse(x, out var id) ? (int?)id : null).Where(x => x.HasValue).Select(x => x.Value).ToList();
        }

        private static string PostcodeKey(string postcode)
        {
            return (postcode ?? "").Replace(" ", "").ToUpperInvariant();
        }

        private static Version ParseVersion(string version)
        {
            return Version.TryParse(version != null && version.Contains('.') ? version : version + ".0", out var result) ? result : new Version(0, 0);
        }

        private static (double Lat, double Lng)? Coordinates(string lat, string lng)
        {
            if (double.TryParse(lat, NumberStyles.Float, CultureInfo.InvariantCulture, out var la) && double.TryParse(lng, NumberStyles.Float, CultureInfo.InvariantCulture, out var ln))
                return (la, ln);
            return null;
        }

        /// <summary>Great-circle distance in miles or kilometres.</summary>
        private static double Distance((double Lat, double Lng) from, (double Lat, double Lng) to, bool miles)
        {
            double Radians(double degrees) => degrees * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Radians(to.Lat - from.Lat) / 2), 2) + Math.Cos(Radians(from.Lat)) * Math.Cos(Radians(to.Lat)) * Math.Pow(Math.Sin(Radians(to.Lng - from.Lng) / 2), 2);
            var kilometres = 6371 * 2 * Math.Asin(Math.Sqrt(a));
            return miles ? kilometres / 1.609344 : kilometres;
        }

        private static T Copy<T>(object value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
        }
    }
}
