using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
namespace ClubWebApi
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class OfferFullObject : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _offerId;
        private string _merchantName;
        private string _merchantAddress;
        private string _merchantCity;
        private string _postCode;
        private string _lat;
        private string _lng;
        private string _telephone;
        private string _email;
        private string _webSite;
        private bool? _isHeadOffice;
        private double? _distanceFromPhone;
        private int? _locationId;
        private ObservableCollection<int> _offerCategories;
        private ObservableCollection<CM_Offerimages> _appImages;
        private ObservableCollection<CM_Offerimages> _webImages;
        private bool? _isSmall;
        private int? _freeTextRedemption;
        private string _title;
        private string _slug;
        private string _description;
        private string _terms;
        private string _details;
        private int? _merchantId;
        private DateTime? _publishDate;
        private DateTime? _expiryDate;
        private bool? _metaSearchable;
        private bool? _metaFeatured;
        private bool? _metaRatings;
        private bool? _metaStatus;
        private bool? _metaFeedback;
        private int? _ratingOverride;
        private DateTime? _createdDate;
        private DateTime? _lastUpdate;
        private System.Guid? _updatedBy;
        private bool? _active;
        private int? _redeemType;
        private string _code;
        private string _redemptionString;
        private bool? _redeemPresentCard;
        private bool? _redeemPhone;
        private bool? _redeemOnline;
        private bool? _redeemShopping;
        private bool? _redeemApp;
        private int? _oldOfferId;
        private bool? _redeemPrint;
        private int? _redeemFreeText;
        private double? _calculatedRating;
        private string _redemptionString2;
        private string _redemptionString3;
        private string _webRedemptionFree;
        private string _twitter;
        private string _facebook;
        private string _pintrest;
        private string _instagram;
        private string _snapchat;
        private string _searchTags;
        private string _offerEmail;
        private string _offerImage;
        private int? _primarySubCategoryId;
        private string _primarySubCategoryName;
        private int? _timesViewed;
        private string _freeTextField;
        private CM_Merchants _cM_Merchant;
        private CM_OfferBannerImage _cM_OfferBannerImage;
        private CM_Merchantlocations _cM_MerchantLocations;
        private CM_Offerlocations _cM_OfferLocation;
        private int? _id;
        private bool? _deleted; 
        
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("DistanceFromPhone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? DistanceFromPhone
        {
            get { return _distanceFromPhone; }
            set 
            {
                if (_distanceFromPhone != value)
                {
                    _distanceFromPhone = value;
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("OfferCategories", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<int> OfferCategories
        {
            get { return _offerCategories; }
            set 
            {
                if (_offerCategories != value)
                {
                    _offerCategories = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("AppImages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<CM_Offerimages> AppImages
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("WebImages", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<CM_Offerimages> WebImages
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsSmall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSmall
        {
            get { return _isSmall; }
            set 
            {
                if (_isSmall != value)
                {
                    _isSmall = value;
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
        public DateTime? PublishDate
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
        public DateTime? ExpiryDate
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("MetaStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? MetaStatus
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
        public DateTime? CreatedDate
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
        public DateTime? LastUpdate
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("OldOfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OldOfferId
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("RedeemFreeText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RedeemFreeText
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("WebRedemptionFree", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("OfferImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("PrimarySubCategoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PrimarySubCategoryId
        {
            get { return _primarySubCategoryId; }
            set 
            {
                if (_primarySubCategoryId != value)
                {
                    _primarySubCategoryId = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("PrimarySubCategoryName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrimarySubCategoryName
        {
            get { return _primarySubCategoryName; }
            set 
            {
                if (_primarySubCategoryName != value)
                {
                    _primarySubCategoryName = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("TimesViewed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TimesViewed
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("FreeTextField", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("CM_Merchant", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Merchants CM_Merchant
        {
            get { return _cM_Merchant; }
            set 
            {
                if (_cM_Merchant != value)
                {
                    _cM_Merchant = value;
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("CM_MerchantLocations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Merchantlocations CM_MerchantLocations
        {
            get { return _cM_MerchantLocations; }
            set 
            {
                if (_cM_MerchantLocations != value)
                {
                    _cM_MerchantLocations = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Offerlocations CM_OfferLocation
        {
            get { return _cM_OfferLocation; }
            set 
            {
                if (_cM_OfferLocation != value)
                {
                    _cM_OfferLocation = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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
        
        [Newtonsoft.Json.JsonPropertyAttribute("Deleted", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Deleted
        {
            get { return _deleted; }
            set 
            {
                if (_deleted != value)
                {
                    _deleted = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OfferFullObject FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OfferFullObject>(data);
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
