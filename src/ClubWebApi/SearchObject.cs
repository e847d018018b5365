namespace ClubWebApi
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.10.10.0 (Newtonsoft.Json v9.0.0.0)")]
    public class SearchObject : System.ComponentModel.INotifyPropertyChanged
    {
        private System.Nullable<System.Guid> _id;
        private System.Nullable<int> _schemeId;
        private System.Nullable<int> _pagesize;
        private System.Nullable<int> _pagenumber;
        private string _searchParam;
        private string _searchlocation;
        private string _categoryIds;
        private System.Nullable<int> _ratings;
        private System.Nullable<int> _date;
        private System.Nullable<int> _alpha;
        private string _lat;
        private string _lng;
        private System.Nullable<int> _radius;
        private System.Nullable<int> _season;
        private System.Nullable<int> _distanceType;
        private System.Nullable<int> _featureboxid;
        private string _countyIds;
        private string _countryIds;
        private System.Nullable<int> _sortBy;
        private System.Nullable<bool> _isMap;
        
        /// <summary>
        /// Id of user whos offers you want to get
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this._id = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("schemeId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> SchemeId
        {
            get
            {
                return this._schemeId;
            }
            set
            {
                if ((this._schemeId != value))
                {
                    this._schemeId = value;
                    this.RaisePropertyChanged("SchemeId");
                }
            }
        }
        
        /// <summary>
        /// optional page size, default 20
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pagesize", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Pagesize
        {
            get
            {
                return this._pagesize;
            }
            set
            {
                if ((this._pagesize != value))
                {
                    this._pagesize = value;
                    this.RaisePropertyChanged("Pagesize");
                }
            }
        }
        
        /// <summary>
        /// Optional page number. Page 1 will by default..
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("pagenumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Pagenumber
        {
            get
            {
                return this._pagenumber;
            }
            set
            {
                if ((this._pagenumber != value))
                {
                    this._pagenumber = value;
                    this.RaisePropertyChanged("Pagenumber");
                }
            }
        }
        
        /// <summary>
        /// Search Param
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("searchParam", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SearchParam
        {
            get
            {
                return this._searchParam;
            }
            set
            {
                if ((this._searchParam != value))
                {
                    this._searchParam = value;
                    this.RaisePropertyChanged("SearchParam");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("searchlocation", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Searchlocation
        {
            get
            {
                return this._searchlocation;
            }
            set
            {
                if ((this._searchlocation != value))
                {
                    this._searchlocation = value;
                    this.RaisePropertyChanged("Searchlocation");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("categoryIds", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryIds
        {
            get
            {
                return this._categoryIds;
            }
            set
            {
                if ((this._categoryIds != value))
                {
                    this._categoryIds = value;
                    this.RaisePropertyChanged("CategoryIds");
                }
            }
        }
        
        /// <summary>
        /// Ascending or descending order. Ascending = 1, Descending = 2
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ratings", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Ratings
        {
            get
            {
                return this._ratings;
            }
            set
            {
                if ((this._ratings != value))
                {
                    this._ratings = value;
                    this.RaisePropertyChanged("Ratings");
                }
            }
        }
        
        /// <summary>
        /// Ascending or descending order. Ascending = 1, Descending = 2
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("date", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Date
        {
            get
            {
                return this._date;
            }
            set
            {
                if ((this._date != value))
                {
                    this._date = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        /// <summary>
        /// Ascending or descending order. Ascending = 1, Descending = 2
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("alpha", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Alpha
        {
            get
            {
                return this._alpha;
            }
            set
            {
                if ((this._alpha != value))
                {
                    this._alpha = value;
                    this.RaisePropertyChanged("Alpha");
                }
            }
        }
        
        /// <summary>
        /// Latitude.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lat", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lat
        {
            get
            {
                return this._lat;
            }
            set
            {
                if ((this._lat != value))
                {
                    this._lat = value;
                    this.RaisePropertyChanged("Lat");
                }
            }
        }
        
        /// <summary>
        /// Longitude.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lng", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lng
        {
            get
            {
                return this._lng;
            }
            set
            {
                if ((this._lng != value))
                {
                    this._lng = value;
                    this.RaisePropertyChanged("Lng");
                }
            }
        }
        
        /// <summary>
        /// Radius in KM or Miles ( depending on Distance Type selected )
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("radius", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                if ((this._radius != value))
                {
                    this._radius = value;
                    this.RaisePropertyChanged("Radius");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("Season", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Season
        {
            get
            {
                return this._season;
            }
            set
            {
                if ((this._season != value))
                {
                    this._season = value;
                    this.RaisePropertyChanged("Season");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("distanceType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> DistanceType
        {
            get
            {
                return this._distanceType;
            }
            set
            {
                if ((this._distanceType != value))
                {
                    this._distanceType = value;
                    this.RaisePropertyChanged("DistanceType");
                }
            }
        }
        
        /// <summary>
        /// Only needed by web.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("featureboxid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Featureboxid
        {
            get
            {
                return this._featureboxid;
            }
            set
            {
                if ((this._featureboxid != value))
                {
                    this._featureboxid = value;
                    this.RaisePropertyChanged("Featureboxid");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("countyIds", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountyIds
        {
            get
            {
                return this._countyIds;
            }
            set
            {
                if ((this._countyIds != value))
                {
                    this._countyIds = value;
                    this.RaisePropertyChanged("CountyIds");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("countryIds", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryIds
        {
            get
            {
                return this._countryIds;
            }
            set
            {
                if ((this._countryIds != value))
                {
                    this._countryIds = value;
                    this.RaisePropertyChanged("CountryIds");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("SortBy", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> SortBy
        {
            get
            {
                return this._sortBy;
            }
            set
            {
                if ((this._sortBy != value))
                {
                    this._sortBy = value;
                    this.RaisePropertyChanged("SortBy");
                }
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("IsMap", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> IsMap
        {
            get
            {
                return this._isMap;
            }
            set
            {
                if ((this._isMap != value))
                {
                    this._isMap = value;
                    this.RaisePropertyChanged("IsMap");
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
        
        public static SearchObject FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SearchObject>(data);
        }
    }
}
