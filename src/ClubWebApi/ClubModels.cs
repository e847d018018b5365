// Web API models, written in the style of the generated ones.

namespace ClubWebApi
{
    using System = global::System;

    /// <summary>
    /// A club member as the web API sends and receives it.
    /// </summary>
    public partial class CM_Members : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Each field backs the property of the same name below. Code that writes a field directly
        /// skips the change check and raises no PropertyChanged event, so listeners bound to the
        /// property would not see the new value.
        /// </summary>
        private System.Guid? _memberId;
        private int? _schemeId;
        private System.Guid? _tokenId;
        private string _firstname;
        private string _surname;
        /// <summary>
        /// _memberName is stored on its own: setting Firstname or Surname in this class never
        /// updates it, so the three can disagree until a caller sets all of them.
        /// </summary>
        private string _memberName;
        private string _email;
        private string _password;
        private string _address;
        private string _address2;
        private string _city;
        private string _county;
        private string _postCode;
        /// <summary>
        /// _countryId and _countryName are independent fields. Changing one leaves the other as it
        /// was, so a caller that changes the country sets both to keep them matching.
        /// </summary>
        private int? _countryId;
        private string _countryName;
        private string _contactNumber;
        private string _mobileNumber;
        private string _cardNumber;
        /// <summary>
        /// Nullable, so a member without an expiry date is written with no ExpiryDate key at all
        /// rather than a default DateTime.
        /// </summary>
        private System.DateTime? _expiryDate;

        /// <summary>
        /// Required.Default lets the key be absent when reading JSON. NullValueHandling.Ignore
        /// drops the key when writing a null, and skips a JSON null when reading, so the property
        /// keeps whatever value it already had. Every property in this file uses these same two
        /// settings.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? MemberId
        {
            get { return _memberId; }
            set
            {
                // Nullable Guid comparison: null against null is equal and raises nothing, while
                // null against a Guid, or two different Guids, counts as a change. Example:
                // setting Guid.Empty over null raises one event; setting it again raises none.
                if (_memberId != value)
                {
                    _memberId = value;
                    // Called with no argument, so CallerMemberName supplies "MemberId", the C#
                    // property name. The same holds for every setter in this file.
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("SchemeId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SchemeId
        {
            get { return _schemeId; }
            set
            {
                // For int?, going from 5 to null or from null to 5 both raise an event; assigning
                // null when the value is already null raises nothing.
                if (_schemeId != value)
                {
                    _schemeId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("TokenId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? TokenId
        {
            get { return _tokenId; }
            set
            {
                if (_tokenId != value)
                {
                    _tokenId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The JSON key matches the C# name exactly, "Firstname" with a lower-case n, so a rename
        /// on either side has to keep the two aligned.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Firstname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Firstname
        {
            get { return _firstname; }
            set
            {
                // String != compares contents ordinally and case-sensitively. So "ann" over "Ann"
                // raises an event, while assigning a different string instance with the same
                // characters does not.
                if (_firstname != value)
                {
                    _firstname = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Surname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Surname
        {
            get { return _surname; }
            set
            {
                if (_surname != value)
                {
                    _surname = value;
                    RaisePropertyChanged();
                }
            }
        }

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

        /// <summary>
        /// Handled like any other string property: whenever it is non-null, it is written into the
        /// JSON under the "Password" key.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Password", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChanged();
                }
            }
        }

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

        [Newtonsoft.Json.JsonPropertyAttribute("County", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string County
        {
            get { return _county; }
            set
            {
                if (_county != value)
                {
                    _county = value;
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

        [Newtonsoft.Json.JsonPropertyAttribute("ContactNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContactNumber
        {
            get { return _contactNumber; }
            set
            {
                if (_contactNumber != value)
                {
                    _contactNumber = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MobileNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber != value)
                {
                    _mobileNumber = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("CardNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CardNumber
        {
            get { return _cardNumber; }
            set
            {
                if (_cardNumber != value)
                {
                    _cardNumber = value;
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
                // DateTime? equality compares ticks only, not Kind. Replacing a value with the
                // same tick count in a different Kind, for example Utc instead of Local, raises no
                // event and keeps the old Kind.
                if (_expiryDate != value)
                {
                    _expiryDate = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Raised synchronously on the thread that runs the setter. Json.NET also assigns through
        /// these setters while reading, so a handler attached to an object it populates sees one
        /// event for each key that changes a value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected and virtual, so a subclass can add work to every notification. propertyName is
        /// null or empty only when a caller passes that explicitly, which by the
        /// INotifyPropertyChanged convention binding engines read as every property having changed.
        /// </summary>
        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            var handler = PropertyChanged;
            // With no subscribers, the setter only stores the value and no event arguments are
            // allocated.
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A notification for members; Sent holds this member's delivery, and is null while unread.
    /// </summary>
    public partial class CM_Notifications : System.ComponentModel.INotifyPropertyChanged
    {
        private int? _id;
        private string _subject;
        private string _message;
        private System.DateTime? _created;
        /// <summary>
        /// Holds a CM_Notificationsent object by reference. Later changes made through
        /// Sent.DateRead alter what this notification's Sent shows, but they raise PropertyChanged
        /// only on the nested object, not on this one.
        /// </summary>
        private CM_Notificationsent _sent;

        /// <summary>
        /// This Id uses the lower-case JSON key "id", unlike SaveStatusDTO's "Id", yet the event
        /// still carries the C# name "Id".
        /// </summary>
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

        [Newtonsoft.Json.JsonPropertyAttribute("Subject", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Message", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Nullable DateTime, so a notification with no Created key reads as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("Created", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? Created
        {
            get { return _created; }
            set
            {
                if (_created != value)
                {
                    _created = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Sent", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Notificationsent Sent
        {
            get { return _sent; }
            set
            {
                // Setting Sent to null on a notification that has one counts as a change and
                // raises an event; per the class summary, the notification then reads as unread.
                if (_sent != value)
                {
                    _sent = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// One member's copy of a notification.
    /// </summary>
    public partial class CM_Notificationsent : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Null while this copy is unread. Once set, the JSON carries a DateRead key; while null,
        /// the key is left out.
        /// </summary>
        private System.DateTime? _dateRead;

        [Newtonsoft.Json.JsonPropertyAttribute("DateRead", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DateRead
        {
            get { return _dateRead; }
            set
            {
                if (_dateRead != value)
                {
                    _dateRead = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Outcome of a check: ReturnCode None means success.
    /// </summary>
    public partial class MessageHeader : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A non-nullable enum, so it is never null and NullValueHandling.Ignore never drops it
        /// when writing. A new object, or a response with no ReturnCode key, holds 0, which is
        /// None, the success value.
        /// </summary>
        private MessageHeaderReturnCode _returnCode;
        private System.DateTime? _expiryDate;
        private string _displayMessage;

        /// <summary>
        /// With Json.NET's default settings the value is written as its number, for example Expired
        /// as 3. Reading accepts either that number or the member name.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ReturnCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MessageHeaderReturnCode ReturnCode
        {
            get { return _returnCode; }
            set
            {
                // Enum != compares the underlying ints. Setting NotFound over NotFound raises
                // nothing, while changing NotFound to AlreadyInUse (1 to 2) raises once.
                if (_returnCode != value)
                {
                    _returnCode = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Separate from CM_Members.ExpiryDate; nothing in this class copies one to the other.
        /// </summary>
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

        [Newtonsoft.Json.JsonPropertyAttribute("DisplayMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayMessage
        {
            get { return _displayMessage; }
            set
            {
                if (_displayMessage != value)
                {
                    _displayMessage = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Same delegate-copy pattern as in CM_Members, so unsubscribing on another thread
            // cannot cause a null call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Outcome of a save. Id, SchemeId and Member come back where the save concerns a member.
    /// </summary>
    public partial class SaveStatusDTO : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable, unlike MessageHeader.ReturnCode. An object with no SaveSuccess key reads as
        /// null, which is neither Success nor Failure, so testing SaveSuccess == Success and
        /// testing SaveSuccess != Failure give different answers for it.
        /// </summary>
        private SaveStatusDTOSaveSuccess? _saveSuccess;
        private string _errorMessage;
        /// <summary>
        /// A Guid? under the key "Id", whereas CM_Notifications uses an int? under "id".
        /// </summary>
        private System.Guid? _id;
        private int? _schemeId;
        /// <summary>
        /// Holds a CM_Members object by reference. Edits made later through Member raise
        /// PropertyChanged on that member, not on this DTO.
        /// </summary>
        private CM_Members _member;

        [Newtonsoft.Json.JsonPropertyAttribute("SaveSuccess", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SaveStatusDTOSaveSuccess? SaveSuccess
        {
            get { return _saveSuccess; }
            set
            {
                // Lifted enum comparison: null to Success raises an event, and so does Success to
                // Failure.
                if (_saveSuccess != value)
                {
                    _saveSuccess = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("ErrorMessage", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? Id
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
        /// The same int? type and key name as CM_Members.SchemeId, so the value can be copied
        /// across without conversion.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SchemeId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SchemeId
        {
            get { return _schemeId; }
            set
            {
                if (_schemeId != value)
                {
                    _schemeId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Member", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public CM_Members Member
        {
            get { return _member; }
            set
            {
                if (_member != value)
                {
                    _member = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The main category of an offer, as an Enums.CategoryType value.
    /// </summary>
    public partial class PrimaryCategoryObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable int: an absent or null PrimaryId key leaves it null rather than 0, so "no
        /// category" and category 0 stay distinguishable.
        /// </summary>
        private int? _primaryId;

        [Newtonsoft.Json.JsonPropertyAttribute("PrimaryId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PrimaryId
        {
            get { return _primaryId; }
            set
            {
                if (_primaryId != value)
                {
                    _primaryId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A message sent from the contact form.
    /// </summary>
    public partial class ContactUsObject : System.ComponentModel.INotifyPropertyChanged
    {
        private string _name;
        private string _email;
        private string _telephone;
        private string _message;
        /// <summary>
        /// MemberId is a string here, not the Guid? of CM_Members.MemberId, so a caller formats the
        /// Guid itself. Left null, the key is omitted from the JSON.
        /// </summary>
        private string _memberId;

        [Newtonsoft.Json.JsonPropertyAttribute("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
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

        [Newtonsoft.Json.JsonPropertyAttribute("Message", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemberId
        {
            get { return _memberId; }
            set
            {
                if (_memberId != value)
                {
                    _memberId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A venue a member suggests to the club.
    /// </summary>
    public partial class SuggestAVenueObject : System.ComponentModel.INotifyPropertyChanged
    {
        private string _suggestedVenue;
        private string _location;
        private string _telephone;
        private string _message;
        /// <summary>
        /// The same string MemberId shape as ContactUsObject, with the same rule that a null value
        /// is left out of the JSON.
        /// </summary>
        private string _memberId;

        [Newtonsoft.Json.JsonPropertyAttribute("SuggestedVenue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SuggestedVenue
        {
            get { return _suggestedVenue; }
            set
            {
                if (_suggestedVenue != value)
                {
                    _suggestedVenue = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("Location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    _location = value;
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

        [Newtonsoft.Json.JsonPropertyAttribute("Message", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged();
                }
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("MemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MemberId
        {
            get { return _memberId; }
            set
            {
                if (_memberId != value)
                {
                    _memberId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The category ids a member excludes, in M_Item2.
    /// </summary>
    public partial class TupleOfStringAndIEnumerableOfInt32 : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Written under the key "m_Item2" with a lower-case m. A fresh object starts with null
        /// here, so Json.NET builds a new collection when it reads a JSON array into it.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<int> _m_Item2;

        [Newtonsoft.Json.JsonPropertyAttribute("m_Item2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<int> M_Item2
        {
            get { return _m_Item2; }
            set
            {
                // ObservableCollection has no equality of its own, so this fires only when a
                // different collection object is assigned. Adding or removing ids in place raises
                // the collection's CollectionChanged, not PropertyChanged on this object. Example:
                // assigning a new collection holding the same ids [3, 7] still raises once.
                if (_m_Item2 != value)
                {
                    _m_Item2 = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Addresses found for a postcode, each one comma-separated line.
    /// </summary>
    public partial class AddressLookupObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts null. An empty lookup can arrive either as an empty array or as no key at all,
        /// and no key leaves Addresses null, so readers have to handle both cases.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> _addresses;

        [Newtonsoft.Json.JsonPropertyAttribute("Addresses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<string> Addresses
        {
            get { return _addresses; }
            set
            {
                // Reference comparison, as with M_Item2: a new list with identical lines still
                // raises an event, while in-place edits do not.
                if (_addresses != value)
                {
                    _addresses = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// An image of an offer.
    /// </summary>
    public partial class CM_Offerimages
    {
    }

    /// <summary>
    /// A merchant of the club.
    /// </summary>
    public partial class CM_Merchants
    {
    }

    /// <summary>
    /// A member entry of a member list.
    /// </summary>
    public partial class LocalMemberObject
    {
    }

    /// <summary>
    /// The banner images of an offer; the same record as CM_OfferBannerImageDTO.
    /// </summary>
    public partial class CM_OfferBannerImage : CM_OfferBannerImageDTO
    {
    }

    /// <summary>
    /// Success is 0, so default(SaveStatusDTOSaveSuccess) is Success. SaveStatusDTO's property is
    /// nullable, though, so an absent value stays null instead of falling back to Success.
    /// </summary>
    public enum SaveStatusDTOSaveSuccess
    {
        Success = 0,
        Failure = 1,
    }

    /// <summary>
    /// None is 0, the value an unset MessageHeader.ReturnCode takes. The other three codes are the
    /// non-success outcomes of a check.
    /// </summary>
    public enum MessageHeaderReturnCode
    {
        None = 0,
        NotFound = 1,
        AlreadyInUse = 2,
        Expired = 3,
    }

    /// <summary>
    /// The values rise with size (NoUpdate 0, Minor 1, Major 2), so numeric comparison orders them,
    /// and an unset value reads as NoUpdate.
    /// </summary>
    public enum AppUpdateSize
    {
        NoUpdate = 0,
        Minor = 1,
        Major = 2,
    }

    /// <summary>
    /// There is no member for 0, so default(AppUpdateType) is an unnamed 0 and Enum.IsDefined
    /// returns false for it. Android is the only named value.
    /// </summary>
    public enum AppUpdateType
    {
        Android = 1,
    }
}
