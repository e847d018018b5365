namespace ClubWebApi
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class CM_Offers : System.ComponentModel.INotifyPropertyChanged
    {
        private System.Nullable<int> _offerId;
        private string _title;
        private string _slug;
        private string _description;
        private string _terms;
        private string _details;
        private System.Nullable<int> _merchantId;
        private string _merchantName;
        private string _lat;
        private string _lng;
        private System.Nullable<System.DateTime> _publishDate;
        private System.Nullable<System.DateTime> _expiryDate;
        private System.Nullable<bool> _metaSearchable;
        private System.Nullable<bool> _metaFeatured;
        private System.Nullable<bool> _metaRatings;
        private System.Nullable<bool> _metaStatus;
        private System.Nullable<bool> _metaFeedback;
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
        private string _pintrest;
        private string _instagram;
        private string _snapchat;
        private string _searchTags;
        private string _offerEmail;
        private string _offerImage;
        private System.Nullable<double> _distanceFromPhone;
        private System.Nullable<int> _primarySubCategoryId;
        private string _primarySubCategoryName;
        private System.Nullable<int> _timesViewed;
        private string _freeTextField;
        private CM_Merchants _cM_Merchant;
        private CM_OfferBannerImage _cM_OfferBannerImage;
        private CM_Merchantlocations _cM_MerchantLocations;
        private CM_Offerlocations _cM_OfferLocation;
        private System.Nullable<int> _id;
        private System.Nullable<bool> _deleted;

        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> OfferId
        {
            get { return _offerId; }
            set { if (_offerId != value) { _offerId = value; RaisePropertyChanged("OfferId"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title
        {
            get { return _title; }
            set { if (_title != value) { _title = value; RaisePropertyChanged("Title"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Slug", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Slug
        {
            get { return _slug; }
            set { if (_slug != value) { _slug = value; RaisePropertyChanged("Slug"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description
        {
            get { return _description; }
            set { if (_description != value) { _description = value; RaisePropertyChanged("Description"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Terms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Terms
        {
            get { return _terms; }
            set { if (_terms != value) { _terms = value; RaisePropertyChanged("Terms"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Details
        {
            get { return _details; }
            set { if (_details != value) { _details = value; RaisePropertyChanged("Details"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> MerchantId
        {
            get { return _merchantId; }
            set { if (_merchantId != value) { _merchantId = value; RaisePropertyChanged("MerchantId"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MerchantName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MerchantName
        {
            get { return _merchantName; }
            set { if (_merchantName != value) { _merchantName = value; RaisePropertyChanged("MerchantName"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Lat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lat
        {
            get { return _lat; }
            set { if (_lat != value) { _lat = value; RaisePropertyChanged("Lat"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Lng", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lng
        {
            get { return _lng; }
            set { if (_lng != value) { _lng = value; RaisePropertyChanged("Lng"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("PublishDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> PublishDate
        {
            get { return _publishDate; }
            set { if (_publishDate != value) { _publishDate = value; RaisePropertyChanged("PublishDate"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("ExpiryDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> ExpiryDate
        {
            get { return _expiryDate; }
            set { if (_expiryDate != value) { _expiryDate = value; RaisePropertyChanged("ExpiryDate"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaSearchable", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaSearchable
        {
            get { return _metaSearchable; }
            set { if (_metaSearchable != value) { _metaSearchable = value; RaisePropertyChanged("MetaSearchable"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaFeatured", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaFeatured
        {
            get { return _metaFeatured; }
            set { if (_metaFeatured != value) { _metaFeatured = value; RaisePropertyChanged("MetaFeatured"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaRatings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaRatings
        {
            get { return _metaRatings; }
            set { if (_metaRatings != value) { _metaRatings = value; RaisePropertyChanged("MetaRatings"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaStatus
        {
            get { return _metaStatus; }
            set { if (_metaStatus != value) { _metaStatus = value; RaisePropertyChanged("MetaStatus"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MetaFeedback", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> MetaFeedback
        {
            get { return _metaFeedback; }
            set { if (_metaFeedback != value) { _metaFeedback = value; RaisePropertyChanged("MetaFeedback"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RatingOverride", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> RatingOverride
        {
            get { return _ratingOverride; }
            set { if (_ratingOverride != value) { _ratingOverride = value; RaisePropertyChanged("RatingOverride"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CreatedDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> CreatedDate
        {
            get { return _createdDate; }
            set { if (_createdDate != value) { _createdDate = value; RaisePropertyChanged("CreatedDate"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("LastUpdate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> LastUpdate
        {
            get { return _lastUpdate; }
            set { if (_lastUpdate != value) { _lastUpdate = value; RaisePropertyChanged("LastUpdate"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("UpdatedBy", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> UpdatedBy
        {
            get { return _updatedBy; }
            set { if (_updatedBy != value) { _updatedBy = value; RaisePropertyChanged("UpdatedBy"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Active", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Active
        {
            get { return _active; }
            set { if (_active != value) { _active = value; RaisePropertyChanged("Active"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> RedeemType
        {
            get { return _redeemType; }
            set { if (_redeemType != value) { _redeemType = value; RaisePropertyChanged("RedeemType"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Code", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Code
        {
            get { return _code; }
            set { if (_code != value) { _code = value; RaisePropertyChanged("Code"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedemptionString
        {
            get { return _redemptionString; }
            set { if (_redemptionString != value) { _redemptionString = value; RaisePropertyChanged("RedemptionString"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPresentCard", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemPresentCard
        {
            get { return _redeemPresentCard; }
            set { if (_redeemPresentCard != value) { _redeemPresentCard = value; RaisePropertyChanged("RedeemPresentCard"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPhone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemPhone
        {
            get { return _redeemPhone; }
            set { if (_redeemPhone != value) { _redeemPhone = value; RaisePropertyChanged("RedeemPhone"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemOnline", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemOnline
        {
            get { return _redeemOnline; }
            set { if (_redeemOnline != value) { _redeemOnline = value; RaisePropertyChanged("RedeemOnline"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemShopping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemShopping
        {
            get { return _redeemShopping; }
            set { if (_redeemShopping != value) { _redeemShopping = value; RaisePropertyChanged("RedeemShopping"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemApp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemApp
        {
            get { return _redeemApp; }
            set { if (_redeemApp != value) { _redeemApp = value; RaisePropertyChanged("RedeemApp"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OldOfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> OldOfferId
        {
            get { return _oldOfferId; }
            set { if (_oldOfferId != value) { _oldOfferId = value; RaisePropertyChanged("OldOfferId"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemPrint", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> RedeemPrint
        {
            get { return _redeemPrint; }
            set { if (_redeemPrint != value) { _redeemPrint = value; RaisePropertyChanged("RedeemPrint"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedeemFreeText", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> RedeemFreeText
        {
            get { return _redeemFreeText; }
            set { if (_redeemFreeText != value) { _redeemFreeText = value; RaisePropertyChanged("RedeemFreeText"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CalculatedRating", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<double> CalculatedRating
        {
            get { return _calculatedRating; }
            set { if (_calculatedRating != value) { _calculatedRating = value; RaisePropertyChanged("CalculatedRating"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedemptionString2
        {
            get { return _redemptionString2; }
            set { if (_redemptionString2 != value) { _redemptionString2 = value; RaisePropertyChanged("RedemptionString2"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("RedemptionString3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RedemptionString3
        {
            get { return _redemptionString3; }
            set { if (_redemptionString3 != value) { _redemptionString3 = value; RaisePropertyChanged("RedemptionString3"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("WebRedemptionFree", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WebRedemptionFree
        {
            get { return _webRedemptionFree; }
            set { if (_webRedemptionFree != value) { _webRedemptionFree = value; RaisePropertyChanged("WebRedemptionFree"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Twitter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Twitter
        {
            get { return _twitter; }
            set { if (_twitter != value) { _twitter = value; RaisePropertyChanged("Twitter"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Facebook", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Facebook
        {
            get { return _facebook; }
            set { if (_facebook != value) { _facebook = value; RaisePropertyChanged("Facebook"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Pintrest", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Pintrest
        {
            get { return _pintrest; }
            set { if (_pintrest != value) { _pintrest = value; RaisePropertyChanged("Pintrest"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Instagram", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Instagram
        {
            get { return _instagram; }
            set { if (_instagram != value) { _instagram = value; RaisePropertyChanged("Instagram"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Snapchat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Snapchat
        {
            get { return _snapchat; }
            set { if (_snapchat != value) { _snapchat = value; RaisePropertyChanged("Snapchat"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("SearchTags", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SearchTags
        {
            get { return _searchTags; }
            set { if (_searchTags != value) { _searchTags = value; RaisePropertyChanged("SearchTags"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferEmail", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OfferEmail
        {
            get { return _offerEmail; }
            set { if (_offerEmail != value) { _offerEmail = value; RaisePropertyChanged("OfferEmail"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OfferImage
        {
            get { return _offerImage; }
            set { if (_offerImage != value) { _offerImage = value; RaisePropertyChanged("OfferImage"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("DistanceFromPhone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<double> DistanceFromPhone
        {
            get { return _distanceFromPhone; }
            set { if (_distanceFromPhone != value) { _distanceFromPhone = value; RaisePropertyChanged("DistanceFromPhone"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("PrimarySubCategoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> PrimarySubCategoryId
        {
            get { return _primarySubCategoryId; }
            set { if (_primarySubCategoryId != value) { _primarySubCategoryId = value; RaisePropertyChanged("PrimarySubCategoryId"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("PrimarySubCategoryName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrimarySubCategoryName
        {
            get { return _primarySubCategoryName; }
            set { if (_primarySubCategoryName != value) { _primarySubCategoryName = value; RaisePropertyChanged("PrimarySubCategoryName"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("TimesViewed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> TimesViewed
        {
            get { return _timesViewed; }
            set { if (_timesViewed != value) { _timesViewed = value; RaisePropertyChanged("TimesViewed"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("FreeTextField", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FreeTextField
        {
            get { return _freeTextField; }
            set { if (_freeTextField != value) { _freeTextField = value; RaisePropertyChanged("FreeTextField"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_Merchant", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Merchants CM_Merchant
        {
            get { return _cM_Merchant; }
            set { if (_cM_Merchant != value) { _cM_Merchant = value; RaisePropertyChanged("CM_Merchant"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferBannerImage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_OfferBannerImage CM_OfferBannerImage
        {
            get { return _cM_OfferBannerImage; }
            set { if (_cM_OfferBannerImage != value) { _cM_OfferBannerImage = value; RaisePropertyChanged("CM_OfferBannerImage"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_MerchantLocations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Merchantlocations CM_MerchantLocations
        {
            get { return _cM_MerchantLocations; }
            set { if (_cM_MerchantLocations != value) { _cM_MerchantLocations = value; RaisePropertyChanged("CM_MerchantLocations"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_OfferLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Offerlocations CM_OfferLocation
        {
            get { return _cM_OfferLocation; }
            set { if (_cM_OfferLocation != value) { _cM_OfferLocation = value; RaisePropertyChanged("CM_OfferLocation"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Id
        {
            get { return _id; }
            set { if (_id != value) { _id = value; RaisePropertyChanged("Id"); } }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Deleted", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Deleted
        {
            get { return _deleted; }
            set { if (_deleted != value) { _deleted = value; RaisePropertyChanged("Deleted"); } }
        }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static CM_Offers FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Offers>(data);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberNameAttribute] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
