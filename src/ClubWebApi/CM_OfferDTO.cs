namespace ClubWebApi
{
    #pragma warning disable // Disable all warnings

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class CM_OfferDTO : System.ComponentModel.INotifyPropertyChanged
    {
        private System.Nullable<int> _offerId;
        private string _title;
        private string _slug;
        private string _description;
        private string _terms;
        private string _details;
        private System.Nullable<int> _merchantId;
        private string _merchantName;
        private System.Nullable<System.DateTime> _publishDate;
        private System.Nullable<System.DateTime> _expiryDate;
        private System.Nullable<bool> _metaSearchable;
        private System.Nullable<bool> _metaFeatured;
        private System.Nullable<bool> _metaRatings;
        private System.Nullable<bool> _metaStatus;
        private System.Nullable<bool> _metaeedback;
        private System.Nullable<int> _ratingOverride;
        private System.Nullable<System.DateTime> _createdDate;
        private System.Nullable<System.DateTime> _lastUpdate;
        private System.Nullable<System.Guid> _updatedBy;
        private System.Nullable<bool> _active;
        private System.Nullable<int> _redeemType;
        private string _code;
        private string _redemptionString;
        private System.Nullable<bool> _redeemPresentCard;
        private System.Nullable<bool> _redeemPhone;
        private System.Nullable<bool> _redeemOnline;
        private System.Nullable<bool> _redeemShopping;
        private System.Nullable<bool> _redeemApp;
        private System.Nullable<int> _oldOfferId;
        private System.Nullable<bool> _redeemPrint;
        private System.Nullable<int> _redeemFreeText;
        private System.Nullable<double> _calculatedRating;
        private string _redemptionString2;
        private string _redemptionString3;
        private string _webRedemptionFree;
        private string _twitter;
        private string _facebook;
        private string _instagram;
        private string _pintrest;
        private string _snapchat;
        private string _searchTags;
        private string _offerEmail;
        private string _offerImage;
        private CM_OfferBannerImageDTO _cM_OfferBannerImageDTO;
        private string _bannerImage;
        private string _city;
        private System.Collections.ObjectModel.ObservableCollection<string> _categories;
        private System.Nullable<bool> _favourite;
        private System.Nullable<int> _locationId;
        private string _lat;
        private string _lng;
        private PrimaryCategoryObject _primaryCategory;
        private System.Nullable<int> _timesViewed;
        private string _locationName;
        private string _freeTextField;
        private System.Nullable<double> _distance;
        private System.Collections.ObjectModel.ObservableCollection<CM_Offerratings> _ratings;
        private System.Collections.ObjectModel.ObservableCollection<CM_Merchantlocations> _locations;
        private bool _alreadyRated;

        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> OfferId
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

        [Newtonsoft.Json.JsonPropertyAttribute("Title", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title
        {
            get { return _title; }
            set 
            {
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Slug", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Slug
        {
            get { return _slug; }
            set 
            {
                if (_slug != value)
                {
                    _slug = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Description", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description
        {
            get { return _description; }
            set 
            {
                if (_description != value)
                {
                    _description = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Terms", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Terms
        {
            get { return _terms; }
            set 
            {
                if (_terms != value)
                {
                    _terms = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Details", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Details
        {
            get { return _details; }
            set 
            {
                if (_details != value)
                {
                    _details = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> MerchantId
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

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantName
        {
            get { return _merchantName; }
            set 
            {
                if (_merchantName != value)
                {
                    _merchantName = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("PublishDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> PublishDate
        {
            get { return _publishDate; }
            set 
            {
                if (_publishDate != value)
                {
                    _publishDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("ExpiryDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> ExpiryDate
        {
            get { return _expiryDate; }
            set 
            {
                if (_expiryDate != value)
                {
                    _expiryDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaSearchable", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaSearchable
        {
            get { return _metaSearchable; }
            set 
            {
                if (_metaSearchable != value)
                {
                    _metaSearchable = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaFeatured", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaFeatured
        {
            get { return _metaFeatured; }
            set 
            {
                if (_metaFeatured != value)
                {
                    _metaFeatured = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaRatings", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaRatings
        {
            get { return _metaRatings; }
            set 
            {
                if (_metaRatings != value)
                {
                    _metaRatings = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaStatus
        {
            get { return _metaStatus; }
            set 
            {
                if (_metaStatus != value)
                {
                    _metaStatus = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Metaeedback", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Metaeedback
        {
            get { return _metaeedback; }
            set 
            {
                if (_metaeedback != value)
                {
                    _metaeedback = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RatingOverride", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> RatingOverride
        {
            get { return _ratingOverride; }
            set 
            {
                if (_ratingOverride != value)
                {
                    _ratingOverride = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CreatedDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> CreatedDate
        {
            get { return _createdDate; }
            set 
            {
                if (_createdDate != value)
                {
                    _createdDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("LastUpdate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> LastUpdate
        {
            get { return _lastUpdate; }
            set 
            {
                if (_lastUpdate != value)
                {
                    _lastUpdate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("UpdatedBy", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> UpdatedBy
        {
            get { return _updatedBy; }
            set 
            {
                if (_updatedBy != value)
                {
                    _updatedBy = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Active", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Active
        {
            get { return _active; }
            set 
            {
                if (_active != value)
                {
                    _active = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> RedeemType
        {
            get { return _redeemType; }
            set 
            {
                if (_redeemType != value)
                {
                    _redeemType = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Code", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code
        {
            get { return _code; }
            set 
            {
                if (_code != value)
                {
                    _code = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedemptionString
        {
            get { return _redemptionString; }
            set 
            {
                if (_redemptionString != value)
                {
                    _redemptionString = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPresentCard", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemPresentCard
        {
            get { return _redeemPresentCard; }
            set 
            {
                if (_redeemPresentCard != value)
                {
                    _redeemPresentCard = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPhone", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemPhone
        {
            get { return _redeemPhone; }
            set 
            {
                if (_redeemPhone != value)
                {
                    _redeemPhone = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemOnline", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemOnline
        {
            get { return _redeemOnline; }
            set 
            {
                if (_redeemOnline != value)
                {
                    _redeemOnline = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemShopping", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemShopping
        {
            get { return _redeemShopping; }
            set 
            {
                if (_redeemShopping != value)
                {
                    _redeemShopping = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemApp", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemApp
        {
            get { return _redeemApp; }
            set 
            {
                if (_redeemApp != value)
                {
                    _redeemApp = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OldOfferId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> OldOfferId
        {
            get { return _oldOfferId; }
            set 
            {
                if (_oldOfferId != value)
                {
                    _oldOfferId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPrint", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemPrint
        {
            get { return _redeemPrint; }
            set 
            {
                if (_redeemPrint != value)
                {
                    _redeemPrint = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemFreeText", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> RedeemFreeText
        {
            get { return _redeemFreeText; }
            set 
            {
                if (_redeemFreeText != value)
                {
                    _redeemFreeText = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CalculatedRating", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<double> CalculatedRating
        {
            get { return _calculatedRating; }
            set 
            {
                if (_calculatedRating != value)
                {
                    _calculatedRating = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString2", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedemptionString2
        {
            get { return _redemptionString2; }
            set 
            {
                if (_redemptionString2 != value)
                {
                    _redemptionString2 = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString3", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedemptionString3
        {
            get { return _redemptionString3; }
            set 
            {
                if (_redemptionString3 != value)
                {
                    _redemptionString3 = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("WebRedemptionFree", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WebRedemptionFree
        {
            get { return _webRedemptionFree; }
            set 
            {
                if (_webRedemptionFree != value)
                {
                    _webRedemptionFree = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Twitter", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Twitter
        {
            get { return _twitter; }
            set 
            {
                if (_twitter != value)
                {
                    _twitter = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Facebook", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Facebook
        {
            get { return _facebook; }
            set 
            {
                if (_facebook != value)
                {
                    _facebook = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Instagram", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Instagram
        {
            get { return _instagram; }
            set 
            {
                if (_instagram != value)
                {
                    _instagram = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Pintrest", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Pintrest
        {
            get { return _pintrest; }
            set 
            {
                if (_pintrest != value)
                {
                    _pintrest = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Snapchat", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Snapchat
        {
            get { return _snapchat; }
            set 
            {
                if (_snapchat != value)
                {
                    _snapchat = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("SearchTags", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SearchTags
        {
            get { return _searchTags; }
            set 
            {
                if (_searchTags != value)
                {
                    _searchTags = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferEmail", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OfferEmail
        {
            get { return _offerEmail; }
            set 
            {
                if (_offerEmail != value)
                {
                    _offerEmail = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferImage", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OfferImage
        {
            get { return _offerImage; }
            set 
            {
                if (_offerImage != value)
                {
                    _offerImage = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferBannerImageDTO", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_OfferBannerImageDTO CM_OfferBannerImageDTO
        {
            get { return _cM_OfferBannerImageDTO; }
            set 
            {
                if (_cM_OfferBannerImageDTO != value)
                {
                    _cM_OfferBannerImageDTO = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("BannerImage", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerImage
        {
            get { return _bannerImage; }
            set 
            {
                if (_bannerImage != value)
                {
                    _bannerImage = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("City", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Categories", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<string> Categories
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

        [Newtonsoft.Json.JsonPropertyAttribute("Favourite", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Favourite
        {
            get { return _favourite; }
            set 
            {
                if (_favourite != value)
                {
                    _favourite = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("LocationId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> LocationId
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

        [Newtonsoft.Json.JsonPropertyAttribute("Lat", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Lng", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryCategory", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PrimaryCategoryObject PrimaryCategory
        {
            get { return _primaryCategory; }
            set 
            {
                if (_primaryCategory != value)
                {
                    _primaryCategory = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("TimesViewed", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> TimesViewed
        {
            get { return _timesViewed; }
            set 
            {
                if (_timesViewed != value)
                {
                    _timesViewed = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("LocationName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LocationName
        {
            get { return _locationName; }
            set 
            {
                if (_locationName != value)
                {
                    _locationName = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("FreeTextField", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FreeTextField
        {
            get { return _freeTextField; }
            set 
            {
                if (_freeTextField != value)
                {
                    _freeTextField = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Distance", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<double> Distance
        {
            get { return _distance; }
            set 
            {
                if (_distance != value)
                {
                    _distance = value;
                    RaisePropertyChanged();
                }
            }
        }    

        [Newtonsoft.Json.JsonPropertyAttribute("Ratings", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CM_Offerratings> Ratings
        {
            get { return _ratings; }
            set 
            {
                if (_ratings != value)
                {
                    _ratings = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Locations", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CM_Merchantlocations> Locations
        {
            get { return _locations; }
            set 
            {
                if (_locations != value)
                {
                    _locations = value;
                    RaisePropertyChanged();
                }
            }
        }
     

        [Newtonsoft.Json.JsonPropertyAttribute("AlreadyRated", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool AlreadyRated
        {
            get { return _alreadyRated; }
            set 
            {
                if (_alreadyRated != value)
                {
                    _alreadyRated = value;
                    RaisePropertyChanged();
                }
            }
        }
    
        public double Latitude
        {
            get
            {
                double.TryParse(Lat, out var value); return value;
            }
        }

        public double Longitude
        {
            get
            {
                double.TryParse(Lng, out var value); return value;
            }
        }

        public Enums.CategoryType? Category
        {
            get
            {
                if (PrimaryCategory != null)
                {
                    if (PrimaryCategory.PrimaryId.HasValue)
                    {
                        if (System.Enum.IsDefined(typeof(Enums.CategoryType), PrimaryCategory.PrimaryId.Value))
                        {
                            return ((Enums.CategoryType)(PrimaryCategory.PrimaryId.Value));
                        }
                    }
                }
                return null;
            }
        }

        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static CM_OfferDTO FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_OfferDTO>(data);
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged; 
    
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    #pragma warning restore // Enable all warnings
}
