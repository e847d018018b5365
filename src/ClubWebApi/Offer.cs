namespace ClubWebApi
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class Offer : System.ComponentModel.INotifyPropertyChanged
    {
        private string _twitter;
        private string _facebook;
        private string _instagram;
        private string _pintrest;
        private string _snapchat;
        private string _telephone;
        private string _email;
        private string _webSite;
        private bool? _favourite;
        private string _merchantName;
        private string _merchantAddress;
        private string _merchantAddress2;
        private string _merchantAddress3;
        private string _merchantCity;
        private string _merchantCountryName;
        private string _merchantCountyName;
        private string _merchantPostCode;
        private bool? _metaFeedback;
        private System.Collections.ObjectModel.ObservableCollection<CM_Offercategories> _cM_OfferCategories;
        private System.Collections.ObjectModel.ObservableCollection<CM_Offerimages> _cM_OfferImages;
        private string _webFreeText;
        private string _searchTags;
        private string _offerEmail;
        private int? _freeTextRedemption;
        private CM_OfferBannerImage _cM_OfferBannerImage;
        private PrimaryCategoryObject _primaryCategory;
        private bool? _redeemPresentCard;
        private bool? _redeemPhone;
        private bool? _redeemOnline;
        private bool? _redeemShopping;
        private bool? _redeemApp;
        private bool? _redeemPrint;
        private string _redemptionString2;
        private string _redemptionString3;
        private double? _calculatedRating;
        private string _displayExpDate;
        private string _displayPubStartDate;
        private string _displayCreatedDate;
        private string _redeemString;
        private string _code;
        private bool? _active;
        private int? _redeemType;
        private string _details;
        private System.Collections.ObjectModel.ObservableCollection<OfferImageObject> _webImages;
        private System.Collections.ObjectModel.ObservableCollection<OfferImageObject> _appImages;
        private int? _offerId;
        private string _title;
        private string _slug;
        private string _description;
        private string _terms;
        private int? _merchantId;
        private System.DateTime? _publishDate;
        private System.DateTime? _expiryDate;
        private bool? _metaSearchable;
        private bool? _metaFeatured;
        private bool? _metaRatings;
        private bool? _status;
        private int? _ratingOverride;
        private System.DateTime? _createdDate;
        private System.DateTime? _lastUpdate;
        private System.Guid? _updatedBy;
        private int? _locationId;
        private bool? _alreadyRated;

        [Newtonsoft.Json.JsonPropertyAttribute("Twitter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Facebook", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Instagram", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Pintrest", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Snapchat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Favourite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Favourite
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

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantAddress
        {
            get { return _merchantAddress; }
            set
            {
                if (_merchantAddress != value)
                {
                    _merchantAddress = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantAddress2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantAddress2
        {
            get { return _merchantAddress2; }
            set
            {
                if (_merchantAddress2 != value)
                {
                    _merchantAddress2 = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantAddress3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantAddress3
        {
            get { return _merchantAddress3; }
            set
            {
                if (_merchantAddress3 != value)
                {
                    _merchantAddress3 = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantCity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantCity
        {
            get { return _merchantCity; }
            set
            {
                if (_merchantCity != value)
                {
                    _merchantCity = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantCountryName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantCountryName
        {
            get { return _merchantCountryName; }
            set
            {
                if (_merchantCountryName != value)
                {
                    _merchantCountryName = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantCountyName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantCountyName
        {
            get { return _merchantCountyName; }
            set
            {
                if (_merchantCountyName != value)
                {
                    _merchantCountyName = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantPostCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantPostCode
        {
            get { return _merchantPostCode; }
            set
            {
                if (_merchantPostCode != value)
                {
                    _merchantPostCode = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaFeedback", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? MetaFeedback
        {
            get { return _metaFeedback; }
            set
            {
                if (_metaFeedback != value)
                {
                    _metaFeedback = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferCategories", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CM_Offercategories> CM_OfferCategories
        {
            get { return _cM_OfferCategories; }
            set
            {
                if (_cM_OfferCategories != value)
                {
                    _cM_OfferCategories = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferImages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<CM_Offerimages> CM_OfferImages
        {
            get { return _cM_OfferImages; }
            set
            {
                if (_cM_OfferImages != value)
                {
                    _cM_OfferImages = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("WebFreeText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WebFreeText
        {
            get { return _webFreeText; }
            set
            {
                if (_webFreeText != value)
                {
                    _webFreeText = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("SearchTags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("OfferEmail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("FreeTextRedemption", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? FreeTextRedemption
        {
            get { return _freeTextRedemption; }
            set
            {
                if (_freeTextRedemption != value)
                {
                    _freeTextRedemption = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferBannerImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_OfferBannerImage CM_OfferBannerImage
        {
            get { return _cM_OfferBannerImage; }
            set
            {
                if (_cM_OfferBannerImage != value)
                {
                    _cM_OfferBannerImage = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryCategory", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPresentCard", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RedeemPresentCard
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPhone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RedeemPhone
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemOnline", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RedeemOnline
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemShopping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RedeemShopping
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemApp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RedeemApp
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPrint", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RedeemPrint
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("CalculatedRating", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? CalculatedRating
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

        [Newtonsoft.Json.JsonPropertyAttribute("DisplayExpDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayExpDate
        {
            get { return _displayExpDate; }
            set
            {
                if (_displayExpDate != value)
                {
                    _displayExpDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("DisplayPubStartDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayPubStartDate
        {
            get { return _displayPubStartDate; }
            set
            {
                if (_displayPubStartDate != value)
                {
                    _displayPubStartDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("DisplayCreatedDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayCreatedDate
        {
            get { return _displayCreatedDate; }
            set
            {
                if (_displayCreatedDate != value)
                {
                    _displayCreatedDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemString", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedeemString
        {
            get { return _redeemString; }
            set
            {
                if (_redeemString != value)
                {
                    _redeemString = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Code", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Active", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Active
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

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RedeemType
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

        [Newtonsoft.Json.JsonPropertyAttribute("Details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("WebImages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<OfferImageObject> WebImages
        {
            get { return _webImages; }
            set
            {
                if (_webImages != value)
                {
                    _webImages = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("AppImages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<OfferImageObject> AppImages
        {
            get { return _appImages; }
            set
            {
                if (_appImages != value)
                {
                    _appImages = value;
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

        [Newtonsoft.Json.JsonPropertyAttribute("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Slug", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("Terms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

        [Newtonsoft.Json.JsonPropertyAttribute("PublishDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? PublishDate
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

        [Newtonsoft.Json.JsonPropertyAttribute("ExpiryDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ExpiryDate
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

        [Newtonsoft.Json.JsonPropertyAttribute("MetaSearchable", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? MetaSearchable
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

        [Newtonsoft.Json.JsonPropertyAttribute("MetaFeatured", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? MetaFeatured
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

        [Newtonsoft.Json.JsonPropertyAttribute("MetaRatings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? MetaRatings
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

        [Newtonsoft.Json.JsonPropertyAttribute("Status", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Status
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

        [Newtonsoft.Json.JsonPropertyAttribute("RatingOverride", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RatingOverride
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

        [Newtonsoft.Json.JsonPropertyAttribute("CreatedDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? CreatedDate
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

        [Newtonsoft.Json.JsonPropertyAttribute("LastUpdate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? LastUpdate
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

        [Newtonsoft.Json.JsonPropertyAttribute("UpdatedBy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? UpdatedBy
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

        [Newtonsoft.Json.JsonPropertyAttribute("AlreadyRated", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AlreadyRated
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

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static Offer FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Offer>(data);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
