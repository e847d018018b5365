/*
 * Holds the app's shared configuration as static readonly fields: numeric limits, preference keys,
 * user-facing messages, format templates and lookup arrays that other code reads by name or by
 * index. Nothing here runs logic or changes state once the type is initialised. Some arrays only
 * make sense in pairs, matched by position: the two redemption text arrays, and the tour slide
 * titles and bodies. Templates come in two kinds: composite format strings with numbered slots
 * such as {0}, and texts with named tokens such as {CODE} that match the STRING_KEY fields.
 */
using System;

namespace ElvaDex
{
	/// <summary>
	/// The class is not static, so it can be instantiated, but an instance carries no state; every
	/// member is reached through the type name.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Fields are static readonly rather than const, so their values are read at run time
		/// instead of being copied into calling code when it is compiled.
		/// </summary>
		public static readonly int DEFAULT_LINESPACING = 4;

		/// <summary>
		/// The default of 2 lies inside the 1 to 50 range, so a radius that starts at the default
		/// needs no clamping.
		/// </summary>
		public static readonly int MAP_RADIUS_MIN_VALUE = 1;
		public static readonly int MAP_RADIUS_MAX_VALUE = 50;
		public static readonly int MAP_RADIUS_DEFAULT_VALUE = 2;
		/// <summary>
		/// Multiplying miles by this factor gives kilometres, so 25 miles becomes 25 × 1.609344 =
		/// 40.2336 km; dividing goes the other way.
		/// </summary>
		public static readonly double MILE_TO_KILOMETER = 1.609344;

		/// <summary>
		/// As a tolerance, two doubles that differ by 0.0000005 fall below it, while two that
		/// differ by 0.000002 do not.
		/// </summary>
		public static readonly double THRESOLD_FOR_COMPARING = 0.000001;

		/// <summary>
		/// With 20 items a page, zero-based item 40 falls on page 40 / 20 = 2, the third page.
		/// </summary>
		public static readonly int PAGE_SIZE = 20;
		public static readonly int AUTO_SLIDE_INTERVAL = 5000;
		public static readonly int MYLOCATION_OFFSET = 500;
		public static readonly int TEXT_TRUNCATED_LENGTH = 200;
		/// <summary>
		/// If the limit counts characters, the hint "16.52" in SAVINGS_ALERT_HINT uses five of the
		/// six.
		/// </summary>
		public static readonly int TOTAL_SAVINGS_MAX_LEN = 6;

		public static readonly string APP_NAME = "ElvaDex";
		/// <summary>
		/// Both base addresses end in a slash, so a file name can be appended directly without
		/// adding a separator.
		/// </summary>
		public static readonly string BASEURL_BANNER_IMAGE = "http://m.offers-portal.example/files/banners/";
		public static readonly string BASEURL_LOGO_IMAGE = "http://m.offers-portal.example/files/offers/";

		/// <summary>
		/// Each key's string is its own lowercase name; a value saved under one of these strings is
		/// found only by the same string, so renaming a key leaves data stored under the old one
		/// behind.
		/// </summary>
		public static readonly string PREF_ALREADY_LAUNCHED = "pref_already_launched";
		public static readonly string PREF_EMAIL = "pref_email";
		public static readonly string PREF_PASSWORD = "pref_password";
		public static readonly string PREF_DISTANCE_UNIT = "pref_distance_unit";
		public static readonly string PREF_RADIUS = "pref_radius";
		public static readonly string PREF_DEFAULT_LOCATION = "pref_default_location";
		public static readonly string PREF_SEARCH_LAT = "pref_search_lat";
		public static readonly string PREF_SEARCH_LNG = "pref_search_lng";
		public static readonly string PREF_NOTIFICATIONS = "pref_notifications";
		public static readonly string PREF_UPDATE_IGNORED_VERSION = "pref_update_ignored_version";
		public static readonly string PREF_SHOW_SAVINGS_ALERT = "pref_show_savings_alert";
        public static readonly string PREF_LIVE_LOCATION = "pref_live_location";

		/// <summary>
		/// MESSAGE_NETWORK_ERROR and MESSAGE_OFFLINE hold identical text but are separate fields,
		/// so editing one does not change the other.
		/// </summary>
		public static readonly string MESSAGE_NETWORK_ERROR = "Your request can not be completed as an internet connection is required";
		public static readonly string MESSAGE_CANNOT_UPDATE_CATEGORIES = "Sorry, we had a problem saving Categories please try again later";
		public static readonly string MESSAGE_CANNOT_GET_OFFERS = "Sorry, we had a problem getting offers, please try again later";
		public static readonly string MESSAGE_OFFLINE = "Your request can not be completed as an internet connection is required";
		public static readonly string MESSAGE_LOGOUT = "Do you really want to log out now?";
		public static readonly string MESSAGE_THANKS_REVIEW = "We appreciate your review, which is currently pending approval by the ElvaDex team.";
		public static readonly string MESSAGE_LOGIN_ERROR = "Log in credentials are incorrect.";
        public static readonly string MESSAGE_LOGIN_ERROR_GENERAL = "Sorry, we had an issue logging you in.  Please check your email and password and try again!";
		public static readonly string MESSAGE_FORGOTPASSWORD_ERROR = "Sorry, Your request can not be completed.  Please check your Internet connection and try again later ";
		public static readonly string MESSAGE_WRONG_MATCH_PASSWORD = "Password you entered do not match. Please try again.";
		public static readonly string MESSAGE_RESET_PASSWORD_SUCCESS = "Your Password has been successfully reset";

		public static readonly string MESSAGE_EMPTY_EMAIL = "Please enter Email.";
		public static readonly string MESSAGE_WRONG_EMAIL = "Email is incorrect. Please try again.";
		public static readonly string MESSAGE_EMPTY_PASSWORD = "Please enter Password.";
		/// <summary>
		/// The wording promises a minimum of eight characters; the text alone enforces nothing, so
		/// any length rule applied to input must be kept in step with it by hand.
		/// </summary>
		public static readonly string MESSAGE_PASSWORD_SHORT = "Please enter Password with more than 7 characters.";
		public static readonly string MESSAGE_EMPTY_NAME = "Please enter Name.";
		public static readonly string MESSAGE_EMPTY_FIRSTNAME = "Please enter First name.";
		public static readonly string MESSAGE_EMPTY_SURNAME = "Please enter Surname.";
		public static readonly string MESSAGE_EMPTY_DOB = "Please select Date of Birth.";
		public static readonly string MESSAGE_EMPTY_GENDER = "Please select Gender.";
		public static readonly string MESSAGE_EMPTY_POSTCODE = "Please enter Postcode.";
		public static readonly string MESSAGE_EMPTY_ADDRESSLINE1 = "Please enter Address Line 1.";
		public static readonly string MESSAGE_EMPTY_ADDRESSLINE2 = "Please enter Address Line 2.";
		public static readonly string MESSAGE_EMPTY_CITY = "Please enter City.";
		public static readonly string MESSAGE_EMPTY_COUNTY = "Please enter County.";
		public static readonly string MESSAGE_EMPTY_TELEPHONE = "Please enter Contact number.";
		public static readonly string MESSAGE_TELEPHONE_SHORT = "Please enter Contact number with more than 7 characters.";
		public static readonly string MESSAGE_EMPTY_MOBILE = "Please enter Mobile number.";
		public static readonly string MESSAGE_WRONG_CARDNUMBER = "Card Number is incorrect. Please try again.";
		public static readonly string MESSAGE_EMPTY_VENUE_NAME = "Please enter Venue name.";
		public static readonly string MESSAGE_EMPTY_VENUE_LOCATION = "Please enter Venue location.";
		public static readonly string MESSAGE_EMPTY_MESSAGE = "Please enter Message.";
        public static readonly string MESSAGE_EXCEPTION_MESSAGE = "Sorry, we have had an issue.  We will send an error log to further investigate";

		public static readonly string SAVINGS_ALERT_TITLE = "Total Savings";
		/// <summary>
		/// The message offers both pound and euro signs, so the text itself does not tie the
		/// savings figure to one currency.
		/// </summary>
		public static readonly string SAVINGS_ALERT_MESSAGE = "Please enter the total savings(£/€) made on this redemption";
		public static readonly string SAVINGS_ALERT_HINT = "e.g. 16.52";
		public static readonly string MESSAGE_CORRECT_SAVINGS_VALUE = "Sorry, please enter correct decimal value.";

		public static readonly string TOAST_LOCATION_UPDATED = "Location updated – go back to the home screen to see the updated offers";
        public static readonly string TOAST_SAVINGS_ALERT = "Thanks! You can see how much you have saved via Your Savings";	

		/// <summary>
		/// These are composite format strings: {0} and {1} are filled by string.Format, and a
		/// literal brace would have to be doubled. For example, string.Format(REVIEW_TITLE_FORMAT,
		/// "Cafe") gives "Please leave your review for Cafe".
		/// </summary>
		public static readonly string OFFER_DETAIL_REDEEM_FORMAT = "Redeem this offer online by clicking here and entering the promotional code \"{0}\" when prompted";
		public static readonly string REDEMPTION_REDEEM_FORMAT = "Redeem this offer online by clicking here and entering the promotional code \"{0}\"";
		public static readonly string OTHER_LOCATION_COUNT_FORMAT = "This offer is also available at {0} other locations";
		public static readonly string REVIEW_TITLE_FORMAT = "Please leave your review for {0}";
		public static readonly string REVIEW_COMMENT_HINT_FORMAT = "Tell members what you think about {0}";
		/// <summary>
		/// This template has two slots, so string.Format must get at least two arguments; with only
		/// one it throws FormatException.
		/// </summary>
		public static readonly string NO_SEARCH_RESULT_TITLE_FORMAT = "Oh no! Sorry {0} - We were unable to find any ElvaDex discounts for \"{1}\"";

		public static readonly String[] COUNTRY_NAMES = { "Northern Ireland", "Republic of Ireland", "Great Britain" };

        /// <summary>
        /// Entries contain \n, so each description breaks onto a second line wherever it is shown
        /// as plain text.
        /// </summary>
        public static readonly string[] SIGNUP_STEP_DESCRIPTIONS = { "Validate your ElvaDex card number.", "Enter your information to Register\nand access your account", 
                                                                     "Tell us about what you would like to see.\nThese can be updated at any point in Settings"};

        /// <summary>
        /// Positions 1 to 6 hold names and position 0 holds an empty string; for example, index 3
        /// gives "Perks".
        /// </summary>
        public static readonly string[] SCHEME_NAMES = { "", "ElvaDex", "ElvaDex", "Perks", "Perks", "ElvaDex", "Perks" };

        /// <summary>
        /// The tokens keep their braces and are not numbered, so they suit plain text replacement.
        /// Passing a text that contains {OFFER_TITLE} to string.Format would throw FormatException,
        /// since the brace content is not a number.
        /// </summary>
        public static readonly string STRING_KEY_SCHEME_NAME = "{SCHEME_NAME}";
        public static readonly string STRING_KEY_OFFER_TITLE = "{OFFER_TITLE}";
        public static readonly string STRING_KEY_CODE = "{CODE}";
        public static readonly string STRING_KEY_TELEPHONE = "{TELEPHONE}";

        /// <summary>
        /// Holds eleven entries, one per redemption kind named in the trailing comments, and
        /// REDEMPTION_WHITE_TEXTS follows the same order and length; inserting or removing an entry
        /// in one array shifts every later pairing unless the other changes too. Entries carry HTML
        /// tags for bold and colour, so they need a renderer that reads that markup. For index 3,
        /// replacing {OFFER_TITLE}, {SCHEME_NAME} and {CODE} yields the phone instruction with the
        /// quoted code shown in colour.
        /// </summary>
        public static readonly string[] REDEMPTION_TEXTS = {   "To avail of this offer, use our {OFFER_TITLE} discount code online by <b><font color='#00adef'>pressing here</font></b>.", // webdiscountcode
                                                    "To avail of this offer, either present your {SCHEME_NAME} card or <b><font color='#00adef'>press here</font></b> to show your digital card.",  // InStore
                                                    "To avail of this offer, please <b><font color='#00adef'>press here</font></b> to telephone {OFFER_TITLE} and state that you are a {SCHEME_NAME} cardholder.",  // ByPhoneSimple
                                                    "To avail of this offer, please <b><font color='#00adef'>press here</font></b> to telephone {OFFER_TITLE} and state that you are a {SCHEME_NAME} cardholder. You will need to quote the code <b><font color='#00adef'>{CODE}</font></b>.", // ByPhoneMultiple
                                                    "To avail of this offer, please <b><font color='#00adef'>press here</font></b> to visit the suppliers website. You will need to register on your first visit.", // webAccountCode
                                                    "To avail of this offer, please <b><font color='#00adef'>press here</font></b> to telephone {OFFER_TITLE} and state that you are a {SCHEME_NAME} cardholder. You will need to quote the code <b><font color='#00adef'>{CODE}</font></b>. Or <b><font color='#00adef'>press here</font></b> to redeem online.", // byPhoneMultipleWithWeb
                                                    "Either <b><font color='#00adef'>press here</font></b> to show your digital card or present your {SCHEME_NAME} card to avail of this offer.\n\nYou can also avail of this offer online by <b><font color='#00adef'>pressing here</font></b>.",  //instoreWebDiscountCode
                                                    "To avail of this offer you <b>must</b> first <b><font color='#00adef'>print your voucher</font></b>. Then present it with either your {SCHEME_NAME} card or your digital card.",     //printAHoucher
                                                    "To avail of this offer, please <b><font color='#00adef'>press here</font></b> to visit the suppliers website. The prices shown include your discount.",    //VisitAWebsiteWhereTheDiscountedPricesAreVisible
                                                    "This comes from redemptionstring so just display what is in it",
                                                    "To avail of this offer, either present your physical or digital {SCHEME_NAME} card."
        };

        /// <summary>
        /// Entries are matched to REDEMPTION_TEXTS by index. Positions 1, 2, 3, 7, 8 and 10 are
        /// empty strings, so those redemption kinds have no text here. Index 9 repeats the same
        /// fixed sentence found at index 9 of REDEMPTION_TEXTS.
        /// </summary>
        public static readonly string[] REDEMPTION_WHITE_TEXTS = {  "Avail of this offer online by entering the code on the {OFFER_TITLE} website: <b>{CODE}</b>",  // webdiscountcode
                                                                    "",     // InStore
                                                                    "",     // ByPhoneSimple
                                                                    "",     // ByPhoneMultiple
                                                                    "Avail of this offer by visiting our suppliers website. You will need to register on your first visit with the registration code <b>{CODE}</b>",    // webAccountCode
                                                                    "Redeem this offer online by entering the code on the {OFFER_TITLE} website: <b>{CODE}</b>",    // byPhoneMultipleWithWeb
                                                                    "Redeem this offer online by entering the code on the {OFFER_TITLE} website: <b>{CODE}</b>",  //instoreWebDiscountCode
                                                                    "",     //printAHoucher
                                                                    "",     //VisitAWebsiteWhereTheDiscountedPricesAreVisible
                                                                    "This comes from redemptionstring so just display what is in it",
                                                                    ""
        };

        /// <summary>
        /// Titles pair with TOUR_SLIDE_BODIES by index, and both arrays hold eleven entries; for
        /// example, index 5, "Manage Radius", pairs with the radius slider text.
        /// </summary>
        public static readonly string[] TOUR_SLIDE_TITLES = { "Navigation", "Browse Categories", "Search", "Automatic Location", "Set Location", "Manage Radius", "View Offers", "Digital ElvaDex Card", "Favourites", "Suggest a Venue", "Contact Us"};

        /// <summary>
        /// The bodies use typographic apostrophes and quotes, so the source file's encoding must
        /// preserve them.
        /// </summary>
        public static readonly string[] TOUR_SLIDE_BODIES = {
                                                      "Move through the app using the navigation menu button or back arrow at the top left of of the screen.  You can locate this anywhere throughout the app.",
                                                      "Browse offers of a specific category using the Categories menu located at the top right of the screen. You can also choose ‘All Categories’ if you can’t decide!",
                                                      "Use the search bar located at the top of the screen to find any specific offer by using the Venue name, location or discount.",
                                                      "The location is automatically set to your current location. To look for offers in a different location type it in the box or press on the map.",
                                                      "Remember to change back to current location mode by pressing the locate icon at the top right of the screen when you are finished.",
                                                      "The default radius is 25 miles from your chosen location - you can manage this using the radius slider. Please allow some time to search offers with a larger radius.",
                                                      "Before you redeem any discount, please read the full offer page for the instructions.",
                                                      "Present your digital ElvaDex card in the majority of our locations by pressing ‘Use Now’ at the bottom of each offer.",
                                                      "Use the ‘Add to Favourites’ button at the bottom left of every full offer page to store the offer for future reference within ‘Your Favourites’ located in the side menu.",
                                                      "Have you noticed that your favourite place to eat or shop isn’t yet featured in ElvaDex? Please use the suggest a Venue form within the side menu to let us know!",
                                                      "We’re here to help. Whether you have a problem logging in or feedback for us, please do get in touch using the Contact Us form within the side menu."
        };

	}
}
