/*
 * Holds five JSON data classes: banner images for an offer, offer ratings, merchant locations, a
 * search filter and local countries, each sent and read as JSON through Newtonsoft. Every class
 * follows the same pattern of nullable private fields behind public properties, with JSON keys set
 * by attribute. Each setter stores the new value and calls RaisePropertyChanged only when it
 * differs from the stored one, so listeners hear about real changes only. ToJson and the static
 * FromJson wrap JsonConvert with default settings, and because null values are skipped both ways,
 * a missing or null key leaves the property null. FilterObject nests collections of
 * CM_Localcountries and other filter types, so a whole filter round-trips as one JSON tree.
 */
namespace ClubWebApi
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public partial class CM_OfferBannerImageDTO : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Every field starts null, so a new instance, or one read from JSON that lacks a key,
        /// reports null for that property rather than 0, false or an empty string; callers must
        /// check for null or HasValue before use.
        /// </summary>
        private int? _id;
        private int? _offerId;
        private string _firstImage;
        private string _secondImage;
        private string _thirdImage;
        private string _fourthImage;
    
        /// <summary>
        /// The key is written as lowercase "id" while the other keys keep the property's casing.
        /// NullValueHandling.Ignore drops the key from ToJson output when Id is null, and a JSON
        /// null on input is skipped, so the field stays as it was.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get { return _id; }
            set 
            {
                // The lifted != on int? treats null as a value of its own: null to 5 raises once
                // with "Id", 5 to 5 raises nothing, and 5 to null raises again.
                if (_id != value)
                {
                    // The field is assigned before RaisePropertyChanged so that handlers reading
                    // Id back get the new value; swapping the two lines would hand them the old
                    // one.
                    _id = value;
                    // With no argument, CallerMemberName fills in the enclosing property's name,
                    // here "Id", so the event names the changed property without a hard-coded
                    // string.
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OfferId
        {
            get { return _offerId; }
            set 
            {
                if (_offerId != value)
                {
                    _offerId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// The four image properties are independent strings, and nothing checks their format or
        /// that they are filled in order, so FirstImage may be null while ThirdImage is set.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("FirstImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirstImage
        {
            get { return _firstImage; }
            set 
            {
                // For strings, != compares contents rather than references, so assigning an equal
                // string built elsewhere raises no event. Null and "" count as different, so going
                // from "" to null does raise.
                if (_firstImage != value)
                {
                    _firstImage = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("SecondImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SecondImage
        {
            get { return _secondImage; }
            set 
            {
                if (_secondImage != value)
                {
                    _secondImage = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("ThirdImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ThirdImage
        {
            get { return _thirdImage; }
            set 
            {
                if (_thirdImage != value)
                {
                    _thirdImage = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("FourthImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FourthImage
        {
            get { return _fourthImage; }
            set 
            {
                if (_fourthImage != value)
                {
                    _fourthImage = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Handlers run synchronously on whichever thread runs the setter, so a property set from a
        /// background thread raises the event on that thread.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 

        /// <summary>
        /// Protected and virtual so a derived class can intercept or extend notification. Every
        /// setter routes through here after storing its value.
        /// </summary>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot turn the call into a
            // NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string ToJson() 
        {
            // Serializes with JsonConvert's default settings plus the per-property attributes. An
            // instance with only Id = 3 and OfferId = 7 yields {"id":3,"OfferId":7}, because the
            // four null image keys are left out.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this); 
        }
        
        public static CM_OfferBannerImageDTO FromJson(string data) 
        {
            // Builds a new instance through the parameterless constructor and the property
            // setters. The setters call RaisePropertyChanged during this, but no handler can be
            // attached yet, so nothing observes it. Malformed JSON makes JsonConvert throw instead
            // of returning a partial object.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_OfferBannerImageDTO>(data); 
        }
    }

}
namespace ClubWebApi
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public partial class CM_Offerratings : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Ten nullable fields make up one rating. Rating has no range check, and the class never
        /// checks OfferId, MerchantId and LocationId against each other, so any combination is
        /// accepted, including all null.
        /// </summary>
        private int? _id;
        private int? _rating;
        private System.Guid? _memberId;
        private int? _offerId;
        private System.DateTime? _addedDate;
        private string _ratingText;
        private bool? _isPublished;
        private string _memberName;
        private int? _merchantId;
        private int? _locationId;
    
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get { return _id; }
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Any int is stored as given, negative or otherwise, and ToJson writes it back unchanged
        /// as a JSON number.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Rating", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Rating
        {
            get { return _rating; }
            set 
            {
                if (_rating != value)
                {
                    _rating = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("MemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? MemberId
        {
            get { return _memberId; }
            set 
            {
                // Guid? is compared by value, so setting a Guid parsed from the same text as the
                // current one raises nothing.
                if (_memberId != value)
                {
                    _memberId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OfferId
        {
            get { return _offerId; }
            set 
            {
                if (_offerId != value)
                {
                    _offerId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("AddedDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? AddedDate
        {
            get { return _addedDate; }
            set 
            {
                // DateTime equality compares ticks only and ignores Kind, so replacing a local
                // time with a UTC time of the same tick count raises no event, even though the two
                // mean different instants.
                if (_addedDate != value)
                {
                    _addedDate = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("RatingText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RatingText
        {
            get { return _ratingText; }
            set 
            {
                if (_ratingText != value)
                {
                    _ratingText = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("IsPublished", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPublished
        {
            get { return _isPublished; }
            set 
            {
                // bool? has three states. Null to false counts as a change and raises, while false
                // to false is silent.
                if (_isPublished != value)
                {
                    _isPublished = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// MemberName is plain text stored next to MemberId, and nothing keeps the two in step, so
        /// changing one leaves the other untouched.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MemberName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemberName
        {
            get { return _memberName; }
            set 
            {
                if (_memberName != value)
                {
                    _memberName = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("MerchantId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MerchantId
        {
            get { return _merchantId; }
            set 
            {
                if (_merchantId != value)
                {
                    _merchantId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("LocationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LocationId
        {
            get { return _locationId; }
            set 
            {
                if (_locationId != value)
                {
                    _locationId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 

        /// <summary>
        /// Each class declares its own copy of this helper and its own event, so overriding it in a
        /// class derived from CM_Offerratings affects only ratings.
        /// </summary>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string ToJson() 
        {
            // A rating read by FromJson and written back by ToJson keeps the same keys, except
            // that keys whose value was null come back absent rather than null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this); 
        }
        
        public static CM_Offerratings FromJson(string data) 
        {
            // A numeric id maps to Id, a GUID string to MemberId and a date string to AddedDate. A
            // MemberId that is not a valid GUID makes the whole call throw rather than leaving
            // just that property null.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Offerratings>(data); 
        }
    }

}
namespace ClubWebApi
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public partial class CM_Merchantlocations : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Twenty-one nullable fields describe one location. CountryId sits beside CountryName and
        /// CountyId beside CountyName, with no check that each pair agrees.
        /// </summary>
        private int? _id;
        private int? _merchantId;
        private string _address;
        private string _address2;
        private string _address3;
        private string _city;
        private string _countryName;
        private int? _countryId;
        private string _countyName;
        private int? _countyId;
        private string _postCode;
        private string _lat;
        private string _lng;
        private string _telephone;
        private string _email;
        private string _webSite;
        private bool? _isActive;
        private bool? _isOnline;
        private int? _status;
        private System.DateTime? _dateAdded;
        private bool? _isHeadOffice;
    
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get { return _id; }
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("MerchantId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MerchantId
        {
            get { return _merchantId; }
            set 
            {
                if (_merchantId != value)
                {
                    _merchantId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Address, Address2 and Address3 are separate lines. An unused line stays null and is left
        /// out of ToJson output rather than written as an empty string.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Address", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Address
        {
            get { return _address; }
            set 
            {
                if (_address != value)
                {
                    _address = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Address2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Address2
        {
            get { return _address2; }
            set 
            {
                if (_address2 != value)
                {
                    _address2 = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Address3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Address3
        {
            get { return _address3; }
            set 
            {
                if (_address3 != value)
                {
                    _address3 = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("City", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City
        {
            get { return _city; }
            set 
            {
                if (_city != value)
                {
                    _city = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountryName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryName
        {
            get { return _countryName; }
            set 
            {
                if (_countryName != value)
                {
                    _countryName = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Changing CountryId does not clear or update CountryName; a caller that changes one must
        /// set the other too if they are to match.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("CountryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CountryId
        {
            get { return _countryId; }
            set 
            {
                if (_countryId != value)
                {
                    _countryId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountyName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountyName
        {
            get { return _countyName; }
            set 
            {
                if (_countyName != value)
                {
                    _countyName = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountyId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CountyId
        {
            get { return _countyId; }
            set 
            {
                if (_countyId != value)
                {
                    _countyId = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("PostCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostCode
        {
            get { return _postCode; }
            set 
            {
                if (_postCode != value)
                {
                    _postCode = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Lat and Lng are held as strings, so they are compared and serialized as text. "54.5" and
        /// "54.50" count as different values and raise an event, and callers must parse them before
        /// any numeric use.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Lat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lat
        {
            get { return _lat; }
            set 
            {
                if (_lat != value)
                {
                    _lat = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Lng", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lng
        {
            get { return _lng; }
            set 
            {
                if (_lng != value)
                {
                    _lng = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Telephone, Email and WebSite accept any text. The setters do no validation, so a
        /// malformed value passes through ToJson unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Telephone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Telephone
        {
            get { return _telephone; }
            set 
            {
                if (_telephone != value)
                {
                    _telephone = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Email", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Email
        {
            get { return _email; }
            set 
            {
                if (_email != value)
                {
                    _email = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("WebSite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WebSite
        {
            get { return _webSite; }
            set 
            {
                if (_webSite != value)
                {
                    _webSite = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// IsActive, IsOnline and Status are independent. The class derives none of them from
        /// another, so IsActive can be false while Status holds any number.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsActive", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsActive
        {
            get { return _isActive; }
            set 
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("IsOnline", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsOnline
        {
            get { return _isOnline; }
            set 
            {
                if (_isOnline != value)
                {
                    _isOnline = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Status
        {
            get { return _status; }
            set 
            {
                if (_status != value)
                {
                    _status = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("DateAdded", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DateAdded
        {
            get { return _dateAdded; }
            set 
            {
                // As with AddedDate in CM_Offerratings, this comparison ignores DateTime.Kind, so
                // only a change in ticks raises.
                if (_dateAdded != value)
                {
                    _dateAdded = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Nothing here limits IsHeadOffice to one location per MerchantId; that could only be
        /// checked across a list of instances.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("IsHeadOffice", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsHeadOffice
        {
            get { return _isHeadOffice; }
            set 
            {
                if (_isHeadOffice != value)
                {
                    _isHeadOffice = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Same local-copy pattern as the other classes, so removing a handler concurrently
            // cannot cause a null call here.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string ToJson() 
        {
            // Only non-null properties appear in the output. A location with just City = "A" and
            // IsActive = false serializes to {"City":"A","IsActive":false}; false is kept because
            // only null is dropped.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this); 
        }
        
        public static CM_Merchantlocations FromJson(string data) 
        {
            // Missing keys leave their properties null, so a location read from partial JSON can
            // lack MerchantId, and callers must check before using it to group locations.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Merchantlocations>(data); 
        }
    }

}
namespace ClubWebApi
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public partial class FilterObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// SearchType is a free string with no fixed set of values enforced here, and all seven
        /// collections below also start null rather than empty.
        /// </summary>
        private string _searchType;
        /// <summary>
        /// Countries reuses CM_Localcountries, so each country entry carries its own Selected and
        /// Count values and raises its own PropertyChanged.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<CM_Localcountries> _countries;
        /// <summary>
        /// The five county lists share one element type and are told apart only by their suffix;
        /// the class keeps no link between them or with Countries.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> _countiesNI;
        private System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> _countiesROI;
        private System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> _countiesENG;
        private System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> _countiesSCO;
        private System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> _countiesWAL;
        private System.Collections.ObjectModel.ObservableCollection<FilterCategoryObject> _categories;
    
        [Newtonsoft.Json.JsonPropertyAttribute("SearchType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SearchType
        {
            get { return _searchType; }
            set 
            {
                if (_searchType != value)
                {
                    _searchType = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// A filter JSON without "Countries", or with "Countries": null, deserializes with
        /// Countries null, so code that enumerates it must null-check first.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Countries", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CM_Localcountries> Countries
        {
            get { return _countries; }
            set 
            {
                // For collections, != compares references. Assigning a new ObservableCollection
                // raises even if its items are identical, while adding or removing items on the
                // current one raises only that collection's own CollectionChanged, not this
                // PropertyChanged.
                if (_countries != value)
                {
                    _countries = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountiesNI", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> CountiesNI
        {
            get { return _countiesNI; }
            set 
            {
                // Replacing CountiesNI raises under the name "CountiesNI" only, so listeners of
                // one county list are not told about changes to the others.
                if (_countiesNI != value)
                {
                    _countiesNI = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountiesROI", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> CountiesROI
        {
            get { return _countiesROI; }
            set 
            {
                if (_countiesROI != value)
                {
                    _countiesROI = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountiesENG", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> CountiesENG
        {
            get { return _countiesENG; }
            set 
            {
                if (_countiesENG != value)
                {
                    _countiesENG = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountiesSCO", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> CountiesSCO
        {
            get { return _countiesSCO; }
            set 
            {
                if (_countiesSCO != value)
                {
                    _countiesSCO = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("CountiesWAL", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<FilterCountryCountyObject> CountiesWAL
        {
            get { return _countiesWAL; }
            set 
            {
                if (_countiesWAL != value)
                {
                    _countiesWAL = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        /// <summary>
        /// Categories follows the same rule as the county lists: null until set, and only replacing
        /// the whole collection raises here.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Categories", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<FilterCategoryObject> Categories
        {
            get { return _categories; }
            set 
            {
                if (_categories != value)
                {
                    _categories = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Notification here covers only the filter's own properties. Changes inside nested
            // items are reported by those items, not relayed through this event.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string ToJson() 
        {
            // Serializes the whole tree. Each nested CM_Localcountries is written through its own
            // attributes, so its null fields are dropped too, and a null collection is omitted
            // while an empty one is written as [].
            return Newtonsoft.Json.JsonConvert.SerializeObject(this); 
        }
        
        public static FilterObject FromJson(string data) 
        {
            // Creates a fresh ObservableCollection for each list present in the input. An empty
            // JSON array gives an empty collection, while a missing key or null leaves the
            // property null.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FilterObject>(data); 
        }
    }

}
namespace ClubWebApi
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public partial class CM_Localcountries : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Id and Country identify the entry. Selected and Count are carried alongside and are not
        /// computed in this class, so they hold whatever the caller or the JSON supplied.
        /// </summary>
        private int? _id;
        private string _country;
        private bool? _selected;
        private int? _count;
    
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get { return _id; }
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Country", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Country
        {
            get { return _country; }
            set 
            {
                if (_country != value)
                {
                    _country = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Selected", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Selected
        {
            get { return _selected; }
            set 
            {
                // Null to false raises, so listeners see the first explicit value; later false to
                // false assignments are silent.
                if (_selected != value)
                {
                    _selected = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        [Newtonsoft.Json.JsonPropertyAttribute("Count", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Count
        {
            get { return _count; }
            set 
            {
                // Count is stored as given, zero or negative included, and nothing keeps it in
                // step with the length of any list.
                if (_count != value)
                {
                    _count = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Handlers receive this country entry as sender, which lets one handler attached to
            // many entries in FilterObject.Countries tell them apart.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string ToJson() 
        {
            // An entry with Id 2, Country null, Selected true and Count 0 serializes to
            // {"id":2,"Selected":true,"Count":0}: zero and false are kept, and only the null
            // Country is dropped.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this); 
        }
        
        public static CM_Localcountries FromJson(string data) 
        {
            // Reads a single object. Passing a JSON array makes JsonConvert throw, because the
            // target type is not a collection.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Localcountries>(data); 
        }
    }

}
