namespace ClubWebApi
{
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class CM_Offerlocations : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _id;
        private int? _offerId;
        private int? _locationId;
        private CM_Merchantlocations _cM_MerchantLocation;
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get 
            { 
                return _id; 
            } 
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OfferId
        {
            get 
            { 
                return _offerId; 
            } 
            set 
            {
                if (_offerId != value)
                {
                    _offerId = value;
                    RaisePropertyChanged("OfferId");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("LocationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LocationId
        {
            get 
            { 
                return _locationId; 
            } 
            set 
            {
                if (_locationId != value)
                {
                    _locationId = value;
                    RaisePropertyChanged("LocationId");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_MerchantLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Merchantlocations CM_MerchantLocation
        {
            get 
            { 
                return _cM_MerchantLocation; 
            } 
            set 
            {
                if (_cM_MerchantLocation != value)
                {
                    _cM_MerchantLocation = value;
                    RaisePropertyChanged("CM_MerchantLocation");
                }
            } 
        }
        

        /// <summary>
        /// Converts object to a Json string.
        /// </summary>
        /// <returns>System.String</returns>
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Converts JSON string to an object.
        /// </summary>
        /// <param name="data">Json string of the object.</param>
        /// <returns>CM_Offerlocations</returns>
        public static CM_Offerlocations FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Offerlocations>(data);
        }


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class CM_Offercategories : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _id;
        private int? _offerId;
        private int? _categoryId;
        private int? _newCategoryId;
        private CM_Categories _cM_Categories;
        private CM_Offers _cM_Offers;
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get 
            { 
                return _id; 
            } 
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OfferId
        {
            get 
            { 
                return _offerId; 
            } 
            set 
            {
                if (_offerId != value)
                {
                    _offerId = value;
                    RaisePropertyChanged("OfferId");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CategoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CategoryId
        {
            get 
            { 
                return _categoryId; 
            } 
            set 
            {
                if (_categoryId != value)
                {
                    _categoryId = value;
                    RaisePropertyChanged("CategoryId");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("NewCategoryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? NewCategoryId
        {
            get 
            { 
                return _newCategoryId; 
            } 
            set 
            {
                if (_newCategoryId != value)
                {
                    _newCategoryId = value;
                    RaisePropertyChanged("NewCategoryId");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_Categories", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Categories CM_Categories
        {
            get 
            { 
                return _cM_Categories; 
            } 
            set 
            {
                if (_cM_Categories != value)
                {
                    _cM_Categories = value;
                    RaisePropertyChanged("CM_Categories");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CM_Offers", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Offers CM_Offers
        {
            get 
            { 
                return _cM_Offers; 
            } 
            set 
            {
                if (_cM_Offers != value)
                {
                    _cM_Offers = value;
                    RaisePropertyChanged("CM_Offers");
                }
            } 
        }
        

        /// <summary>
        /// Converts object to a Json string.
        /// </summary>
        /// <returns>System.String</returns>
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Converts JSON string to an object.
        /// </summary>
        /// <param name="data">Json string of the object.</param>
        /// <returns>CM_Offercategories</returns>
        public static CM_Offercategories FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Offercategories>(data);
        }


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class OfferImageObject : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _type;
        private string _imageLocation;
        private bool? _isFeatured;
        [Newtonsoft.Json.JsonPropertyAttribute("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Type
        {
            get 
            { 
                return _type; 
            } 
            set 
            {
                if (_type != value)
                {
                    _type = value;
                    RaisePropertyChanged("Type");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("ImageLocation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImageLocation
        {
            get 
            { 
                return _imageLocation; 
            } 
            set 
            {
                if (_imageLocation != value)
                {
                    _imageLocation = value;
                    RaisePropertyChanged("ImageLocation");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("IsFeatured", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsFeatured
        {
            get 
            { 
                return _isFeatured; 
            } 
            set 
            {
                if (_isFeatured != value)
                {
                    _isFeatured = value;
                    RaisePropertyChanged("IsFeatured");
                }
            } 
        }
        

        /// <summary>
        /// Converts object to a Json string.
        /// </summary>
        /// <returns>System.String</returns>
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Converts JSON string to an object.
        /// </summary>
        /// <param name="data">Json string of the object.</param>
        /// <returns>OfferImageObject</returns>
        public static OfferImageObject FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OfferImageObject>(data);
        }


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class CM_Categories : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _id;
        private string _name;
        private int? _parentId;
        private string _slug;
        private string _categoryDesc;
        private string _iconWebsite;
        private string _iconApp;
        private string _categoryColour;
        private bool? _isPublished;
        private System.DateTime? _dateCreated;
        private int? _categoryOrder;
        private int? _offerCount;
        private int? _clientCount;
        private bool? _isEnabled;
        private string _newCategoryName;
        private int? _newParentId;
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Id
        {
            get 
            { 
                return _id; 
            } 
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name
        {
            get 
            { 
                return _name; 
            } 
            set 
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("ParentId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ParentId
        {
            get 
            { 
                return _parentId; 
            } 
            set 
            {
                if (_parentId != value)
                {
                    _parentId = value;
                    RaisePropertyChanged("ParentId");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Slug", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Slug
        {
            get 
            { 
                return _slug; 
            } 
            set 
            {
                if (_slug != value)
                {
                    _slug = value;
                    RaisePropertyChanged("Slug");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CategoryDesc", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryDesc
        {
            get 
            { 
                return _categoryDesc; 
            } 
            set 
            {
                if (_categoryDesc != value)
                {
                    _categoryDesc = value;
                    RaisePropertyChanged("CategoryDesc");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("IconWebsite", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconWebsite
        {
            get 
            { 
                return _iconWebsite; 
            } 
            set 
            {
                if (_iconWebsite != value)
                {
                    _iconWebsite = value;
                    RaisePropertyChanged("IconWebsite");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("IconApp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconApp
        {
            get 
            { 
                return _iconApp; 
            } 
            set 
            {
                if (_iconApp != value)
                {
                    _iconApp = value;
                    RaisePropertyChanged("IconApp");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CategoryColour", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryColour
        {
            get 
            { 
                return _categoryColour; 
            } 
            set 
            {
                if (_categoryColour != value)
                {
                    _categoryColour = value;
                    RaisePropertyChanged("CategoryColour");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("IsPublished", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPublished
        {
            get 
            { 
                return _isPublished; 
            } 
            set 
            {
                if (_isPublished != value)
                {
                    _isPublished = value;
                    RaisePropertyChanged("IsPublished");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("DateCreated", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DateCreated
        {
            get 
            { 
                return _dateCreated; 
            } 
            set 
            {
                if (_dateCreated != value)
                {
                    _dateCreated = value;
                    RaisePropertyChanged("DateCreated");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CategoryOrder", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? CategoryOrder
        {
            get 
            { 
                return _categoryOrder; 
            } 
            set 
            {
                if (_categoryOrder != value)
                {
                    _categoryOrder = value;
                    RaisePropertyChanged("CategoryOrder");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("OfferCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OfferCount
        {
            get 
            { 
                return _offerCount; 
            } 
            set 
            {
                if (_offerCount != value)
                {
                    _offerCount = value;
                    RaisePropertyChanged("OfferCount");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("ClientCount", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ClientCount
        {
            get 
            { 
                return _clientCount; 
            } 
            set 
            {
                if (_clientCount != value)
                {
                    _clientCount = value;
                    RaisePropertyChanged("ClientCount");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("IsEnabled", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsEnabled
        {
            get 
            { 
                return _isEnabled; 
            } 
            set 
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    RaisePropertyChanged("IsEnabled");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("NewCategoryName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NewCategoryName
        {
            get 
            { 
                return _newCategoryName; 
            } 
            set 
            {
                if (_newCategoryName != value)
                {
                    _newCategoryName = value;
                    RaisePropertyChanged("NewCategoryName");
                }
            } 
        }

        [Newtonsoft.Json.JsonPropertyAttribute("NewParentId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? NewParentId
        {
            get 
            { 
                return _newParentId; 
            } 
            set 
            {
                if (_newParentId != value)
                {
                    _newParentId = value;
                    RaisePropertyChanged("NewParentId");
                }
            } 
        }
        

        /// <summary>
        /// Converts object to a Json string.
        /// </summary>
        /// <returns>System.String</returns>
        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Converts JSON string to an object.
        /// </summary>
        /// <param name="data">Json string of the object.</param>
        /// <returns>CM_Categories</returns>
        public static CM_Categories FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CM_Categories>(data);
        }


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
