namespace ClubWebApi
{
    using System;
    using System.Collections.ObjectModel;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class OffersMasterObject : System.ComponentModel.INotifyPropertyChanged
    {
        private ObservableCollection<OfferAppFullObject> _allOffersApp;
        private ObservableCollection<ShortOfferModel> _shortOffers;
        private ObservableCollection<FeaturedObject> _webOffers;
        private ObservableCollection<OfferFullObject> _allOffers;
        private System.Nullable<int> _offerId;
        private CM_Offers _newOffer;
        private Offer _offer;
        private ObservableCollection<Offer> _offers;
        private MessageHeader _messageHeader;
        
        /// <summary>
        /// Duplicated object of the offers being returned from the search call - Needed to do that due to the naming convention of the app and web.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AllOffersApp", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<OfferAppFullObject> AllOffersApp
        {
            get
            {
                return this._allOffersApp;
            }
            set
            {
                if ((this._allOffersApp != value))
                {
                    this._allOffersApp = value;
                    this.RaisePropertyChanged("AllOffersApp");
                }
            }
        }
        
        /// <summary>
        /// Object used bu CMP4 to get/post and delete multiple offers.. when searching this returns a light weight object.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ShortOffers", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<ShortOfferModel> ShortOffers
        {
            get
            {
                return this._shortOffers;
            }
            set
            {
                if ((this._shortOffers != value))
                {
                    this._shortOffers = value;
                    this.RaisePropertyChanged("ShortOffers");
                }
            }
        }
        
        /// <summary>
        /// Deprecated
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("WebOffers", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<FeaturedObject> WebOffers
        {
            get
            {
                return this._webOffers;
            }
            set
            {
                if ((this._webOffers != value))
                {
                    this._webOffers = value;
                    this.RaisePropertyChanged("WebOffers");
                }
            }
        }
        
        /// <summary>
        /// This is the correct naming convention for the JSON being handled by cmp4.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("AllOffers", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<OfferFullObject> AllOffers
        {
            get
            {
                return this._allOffers;
            }
            set
            {
                if ((this._allOffers != value))
                {
                    this._allOffers = value;
                    this.RaisePropertyChanged("AllOffers");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> OfferId
        {
            get
            {
                return this._offerId;
            }
            set
            {
                if ((this._offerId != value))
                {
                    this._offerId = value;
                    this.RaisePropertyChanged("OfferId");
                }
            }
        }
        
        /// <summary>
        /// Used for inserting an offer with images.. not using CM_Offer properties as we want to strip out unused values when inserting.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("NewOffer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Offers NewOffer
        {
            get
            {
                return this._newOffer;
            }
            set
            {
                if ((this._newOffer != value))
                {
                    this._newOffer = value;
                    this.RaisePropertyChanged("NewOffer");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Offer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public Offer Offer
        {
            get
            {
                return this._offer;
            }
            set
            {
                if ((this._offer != value))
                {
                    this._offer = value;
                    this.RaisePropertyChanged("Offer");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Offers", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public ObservableCollection<Offer> Offers
        {
            get
            {
                return this._offers;
            }
            set
            {
                if ((this._offers != value))
                {
                    this._offers = value;
                    this.RaisePropertyChanged("Offers");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("MessageHeader", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public MessageHeader MessageHeader
        {
            get
            {
                return this._messageHeader;
            }
            set
            {
                if ((this._messageHeader != value))
                {
                    this._messageHeader = value;
                    this.RaisePropertyChanged("MessageHeader");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberNameAttribute] string propertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static OffersMasterObject FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OffersMasterObject>(data);
        }
    }
}
