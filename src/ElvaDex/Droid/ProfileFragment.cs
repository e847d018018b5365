/*
 * Drives one member-details form in two modes: signup, where the user picks a country, looks up an
 * address by postcode and registers, and profile editing, where the stored member is loaded and
 * saved back. OnViewCreated binds the views and handlers and then calls Initialize, which picks
 * the mode's visibility and either resets the country through the CountryIndex setter or loads
 * AppSetting.Member through RetrieveMember. The action button validates the fields in order,
 * copies them into Member, calls the register or update API, and on success stores the result in
 * AppSetting. Postcode lookup, the spinners and returning activities all write into the same
 * EditText fields that the save step reads.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Newtonsoft.Json;
using ElvaDex;

namespace ElvaDex.Droid
{
    public class ProfileFragment : BaseFragment
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult; OnActivityResult matches on them to tell
        /// a card validation result from a password reset result.
        /// </summary>
        readonly int REQUEST_VALIDATE_CARD              = 100;
        readonly int REQUEST_RESET_PASSWORD             = 101;

        /// <summary>
        /// The initializer runs before the constructor body, which always overwrites it, so the
        /// effective default comes from the constructor parameter (false).
        /// </summary>
        public bool IsSignup = true;

        /// <summary>
        /// Starts empty for signup; in edit mode RetrieveMember replaces it with AppSetting.Member
        /// before any save.
        /// </summary>
        ClubWebApi.CM_Members Member                    = new ClubWebApi.CM_Members();
        DateTime? DOB;
        /// <summary>
        /// Set from SignupActivity, RetrieveMember or the card validation result, and copied into
        /// Member.ExpiryDate on save.
        /// </summary>
        DateTime? ExpiryDate;

        readonly string[] GenderList        = { "Male", "Female", "Select Gender" };
        /// <summary>
        /// Indexed by CountryIndex (0, 1, 2); each array ends with "Select County" so that the
        /// adapter's trailing prompt entry is never a real county.
        /// </summary>
        readonly string[][] CountyList      = {
            new[] { "County Antrim", "County Armagh", "County Londonderry", "County Down", "County Fermanagh", "County Tyrone", "Select County"  },
            new[] { "Dublin City Centre", "Dublin North", "Dublin South", "County Carlow", "County Cavan", "County Clare", "County Cork", "County Donegal", "County Dublin", "County Galway", "County Kerry", "County Kildare", "County Kilkenny", "County Laois", "County Leitrim", "County Limerick", "County Longford", "County Louth", "County Mayo", "County Meath", "County Monaghan", "County Offaly", "County Roscommon", "County Sligo", "County Tipperary", "County Waterford", "County Westmeath", "County Wexford", "County Wicklow", "Select County" },
            new[] { "East Sussex", "Bedfordshire", "Berkshire", "Bristol, City of", "Buckinghamshire", "Cambridgeshire", "Cheshire", "Essex", "Cornwall", "Cumbria", "Derbyshire", "Devon", "Dorset", "Durham", "East Riding of Yorkshire", "Hampshire", "Hereford and Worcester", "Hertfordshire", "Ayrshire", "Isle of Wight", "Isles of Scilly", "Kent", "Lancashire", "Leicestershire", "Lincolnshire", "London", "Merseyside", "Middlesex", "Norfolk", "North Yorkshire", "Northamptonshire", "Northumberland", "Nottinghamshire", "Oxfordshire", "Rutland", "Shropshire", "Somerset", "South Yorkshire", "Staffordshire", "Suffolk", "Surrey", "Tyne and Wear", "Warwickshire", "West Midlands", "West Sussex", "West Yorkshire", "Wiltshire", "Dunbartonshire", "Aberdeen City", "Aberdeenshire", "Angus", "Argyll and Bute", "Scottish Borders", "Clackmannanshire", "Dumfries and Galloway", "Dundee, City of", "Lanarkshire", "East Lothian", "Edinburgh, City of", "Falkirk", "Fife", "Glasgow, City of", "Highland", "Inverclyde", "Midlothian", "Moray", "Orkney", "Perth and Kinross", "Renfrewshire", "Shetland Isles", "Stirlingshire", "West Lothian", "Western Isles", "Blaenau Gwent", "Bridgend", "Caerphilly", "Cardiff", "Carmarthenshire", "Ceredigion", "Conwy", "Denbighshire", "Flintshire", "Gwynedd", "Anglesey", "Merthyr Tydfil", "Monmouthshire", "Neath Port Talbot", "Newport", "Pembrokeshire", "Powys", "Rhondda Cynon Taff", "Swansea", "Torfaen", "Glamorgan", "Wrexham", "Gloucester", "Greater Manchester", "Isle of Man", "Select County" }
        };
        List<string> lstAddress1            = new List<string>();
        /// <summary>
        /// Backs spnPostcode, and that spinner's ItemSelected handler indexes into it by position,
        /// so it must hold the same items the current adapter shows.
        /// </summary>
        List<string> lstAddresses           = new List<string>();
        int countryIndex;
        /// <summary>
        /// Setting it treats the country as switched: postcode and address fields are cleared, the
        /// three tabs are restyled, lookup and manual-entry panes are toggled, and the county
        /// spinner is rebuilt with that country's list.
        /// </summary>
        int CountryIndex
        {
            set
            {
                countryIndex                = value;
                // Clearing the postcode also fires its TextChanged handler, which hides the Find
                // Address link; the explicit hide below gives the same result regardless.
                evPostcode.Text             = "";
                tvFindAddress.Visibility    = ViewStates.Gone;
                evAddressLine1.Text         = "";
                evAddressLine2.Text         = "";
                evCity.Text                 = "";
                evCounty.Text               = "";

                // The selected tab gets the highlighted background and the others the plain one;
                // the middle tab has its own pair of drawables.
                lvNorthernIrelandContent.SetBackgroundResource(countryIndex == 0 ? Resource.Drawable.background_spindle_right : Resource.Drawable.background_spindle_left);
                lvRepublicOfIrelandContent.SetBackgroundResource(countryIndex == 1 ? Resource.Drawable.background_spindle_center_1 : Resource.Drawable.background_spindle_center_2);
                lvGreatBritainContent.SetBackgroundResource(countryIndex == 2 ? Resource.Drawable.background_spindle_right : Resource.Drawable.background_spindle_left);

                // Selected tab text uses the regular weight and the other two the light weight;
                // all three take their typefaces from tvNorthernIreland's properties.
                tvNorthernIreland.SetTypeface(countryIndex == 0 ? tvNorthernIreland.RobotoRegular : tvNorthernIreland.RobotoLight);
                tvRepublicOfIreland.SetTypeface(countryIndex == 1 ? tvNorthernIreland.RobotoRegular : tvNorthernIreland.RobotoLight);
                tvGreatBritain.SetTypeface(countryIndex == 2 ? tvNorthernIreland.RobotoRegular : tvNorthernIreland.RobotoLight);

                // Index 1 has no postcode lookup, so the manual address pane and the separate
                // postcode (Aercode) field are shown directly; indexes 0 and 2 show the lookup row
                // and hide the address pane until a lookup runs.
                lvPostcode.Visibility       = countryIndex == 1 ? ViewStates.Gone : ViewStates.Visible;
                lvContactDetails.Visibility = countryIndex == 1 ? ViewStates.Visible : ViewStates.Gone;
                rvAercode.Visibility        = countryIndex == 1 ? ViewStates.Visible : ViewStates.Gone;

                // A new adapter is built because each country has a different county array; for
                // example index 2 switches the list to the longest array.
                adtCounty                   = new SpinnerArrayAdapter(Activity, Resource.Layout.spinner_item, CountyList[countryIndex]);
                adtCounty.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                spnCounty.Adapter           = adtCounty;
                adtCounty.NotifyDataSetChanged();
                // Selecting position Count lands on the trailing "Select County" prompt, and the
                // spinner handler ignores that position, so no county is filled in.
                spnCounty.SetSelection(adtCounty.Count);
                // Cleared again after the spinner is reset so the text field stays empty even if a
                // selection event wrote to it.
                evCounty.Text               = "";
            }
            get
            {
                return countryIndex;
            }
        }
        /// <summary>
        /// Hiding the address picker also removes its arrow and shrinks the field's right margin
        /// from 44dp to 16dp so the text spans the freed space. The cast assumes the field sits in
        /// a LinearLayout; any other parent gives null and the next line throws.
        /// </summary>
        bool HiddenAddressLine1Picker
        {
            set
            {
                spnAddress1.Visibility      = value ? ViewStates.Gone : ViewStates.Visible;
                lvAddressLine1Arrow.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
                var layoutParameters        = evAddressLine1.LayoutParameters as LinearLayout.LayoutParams;
                layoutParameters.RightMargin = ResourceHelper.DpToPx(Activity, value ? 16 : 44);
                evAddressLine1.LayoutParameters = layoutParameters;
            }
        }

        /// <summary>
        /// Signup flow passes true; the profile screen relies on the default false.
        /// </summary>
        public ProfileFragment(bool isSignup = false)
        {
            IsSignup                        = isSignup;
        }

        /// <summary>
        /// Some of these views exist in only one of the two layouts, which is why scrollView and
        /// lvNotification are null-checked where they are used.
        /// </summary>
        View lvNotification;
        ScrollView scrollView;
        View lvResetPassword;
        View rvConfirmPassword;
        View lvCountryPane;
        View lvPostcode;
        View lvContactDetails;
        View rvAercode;
        View lvAddressLine1Arrow;
        View lvCardDetails;
        View lvNorthernIrelandContent;
        View lvRepublicOfIrelandContent;
        View lvGreatBritainContent;
        CustomTextView tvNorthernIreland;
        CustomTextView tvRepublicOfIreland;
        CustomTextView tvGreatBritain;

        EditText evFirstName;
        EditText evSurname;
        EditText evEmail;
        EditText evPassword;
        EditText evConfirmPassword;
        TextView tvActionButton;
        TextView tvAercode;
        TextView tvBirthday;
        TextView tvFindAddress;
        EditText evPostcode;
        EditText evAercode;
        EditText evAddressLine1;
        EditText evAddressLine2;
        EditText evCity;
        EditText evCounty;
        EditText evTelephone;
        EditText evMobile;
        Spinner spnGender;
        Spinner spnAddress1;
        Spinner spnPostcode;
        Spinner spnCounty;
        SpinnerArrayAdapter adtGender;
        SpinnerArrayAdapter adtAddress1;
        SpinnerArrayAdapter adtPostcode;
        SpinnerArrayAdapter adtCounty;
        TextView tvDistanceUnit;

        TextView tvCardNumber;
        TextView tvCardExpiry;

        /// <summary>
        /// Each flag swallows the first ItemSelected event of its spinner, which fires when the
        /// spinner is first bound or selected in code rather than by the user; once set to true
        /// they are never reset here.
        /// </summary>
        bool IsCountyChangable          = false;
        bool IsAddress1Changable        = false;
        CheckBox chkDefaultLocation;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The mode decides the layout, so every FindViewById below must find its id in
            // whichever layout was inflated.
            return inflater.Inflate(IsSignup ? Resource.Layout.fragment_signup_profile : Resource.Layout.fragment_profile, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            lvNotification                  = view.FindViewById(Resource.Id.lvNotification);
            scrollView                      = view.FindViewById<ScrollView>(Resource.Id.scrollView);
            lvResetPassword                 = view.FindViewById(Resource.Id.lvResetPassword);
            rvConfirmPassword               = view.FindViewById(Resource.Id.rvConfirmPassword);
            lvCountryPane                   = view.FindViewById(Resource.Id.lvCountryPane);
            lvPostcode                      = view.FindViewById(Resource.Id.lvPostcode);
            lvNorthernIrelandContent        = view.FindViewById(Resource.Id.lvNorthernIrelandContent);
            lvRepublicOfIrelandContent      = view.FindViewById(Resource.Id.lvRepublicOfIrelandContent);
            lvGreatBritainContent           = view.FindViewById(Resource.Id.lvGreatBritainContent);
            tvNorthernIreland               = view.FindViewById<CustomTextView>(Resource.Id.tvNorthernIreland);
            tvRepublicOfIreland             = view.FindViewById<CustomTextView>(Resource.Id.tvRepublicOfIreland);
            tvGreatBritain                  = view.FindViewById<CustomTextView>(Resource.Id.tvGreatBritain);
            lvContactDetails                = view.FindViewById(Resource.Id.lvContactDetails);
            lvAddressLine1Arrow             = view.FindViewById(Resource.Id.lvAddressLine1Arrow);
            lvCardDetails                   = view.FindViewById(Resource.Id.lvCardDetails);
            evFirstName                     = view.FindViewById<EditText>(Resource.Id.evFirstName);
            evSurname                       = view.FindViewById<EditText>(Resource.Id.evSurname);
            evEmail                         = view.FindViewById<EditText>(Resource.Id.evEmail);
            // Only email and confirm-password get the editor-action handler; pressing the keyboard
            // action on them moves focus to the next visible field.
            evEmail.EditorAction            += EditText_EditorActions;
            evPassword                      = view.FindViewById<EditText>(Resource.Id.evPassword);
            evConfirmPassword               = view.FindViewById<EditText>(Resource.Id.evConfirmPassword);
            evConfirmPassword.EditorAction  += EditText_EditorActions;

            tvBirthday                      = view.FindViewById<TextView>(Resource.Id.tvBirthday);
            view.FindViewById(Resource.Id.lvBirthday).Click += (sender, e) => {
                // The picker callback stores the chosen date and shows it as day/month/year, e.g.
                // 5 March 1990 becomes "05/03/1990".
                var newFragment = DatePickerFragment.NewInstance(delegate (DateTime time) {
                    DOB                     = time;
                    tvBirthday.Text         = time.ToString("dd/MM/yyyy");
                }
                );
                newFragment.Show(Activity.FragmentManager, DatePickerFragment.TAG);
            };

            evPostcode                      = view.FindViewById<EditText>(Resource.Id.evPostcode);
            tvFindAddress                   = view.FindViewById<TextView>(Resource.Id.tvFindAddress);
            // Shows the Find Address link only while the raw text is non-empty; text of only
            // spaces still shows it, but FindAddress_Click trims and then does nothing.
            evPostcode.TextChanged          += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(evPostcode.Text))
                {
                    tvFindAddress.Visibility = ViewStates.Visible;
                }
                else
                {
                    tvFindAddress.Visibility = ViewStates.Gone;
                }
            };
            evAddressLine1                  = view.FindViewById<EditText>(Resource.Id.evAddressLine1);
            evAddressLine2                  = view.FindViewById<EditText>(Resource.Id.evAddressLine2);
            evCity                          = view.FindViewById<EditText>(Resource.Id.evCity);
            evTelephone                     = view.FindViewById<EditText>(Resource.Id.evTelephone);
            evMobile                        = view.FindViewById<EditText>(Resource.Id.evMobile);

            rvAercode                       = view.FindViewById(Resource.Id.rvAercode);
            tvAercode                       = view.FindViewById<TextView>(Resource.Id.tvAercode);
            evAercode                       = view.FindViewById<EditText>(Resource.Id.evAercode);

            tvActionButton                  = view.FindViewById<TextView>(Resource.Id.tvActionButton);

            tvDistanceUnit                  = view.FindViewById<TextView>(Resource.Id.tvDistanceUnit);

            tvCardNumber                    = view.FindViewById<TextView>(Resource.Id.tvCardNumber);
            tvCardExpiry                    = view.FindViewById<TextView>(Resource.Id.tvCardExpiry);
            chkDefaultLocation              = view.FindViewById<CheckBox>(Resource.Id.chkDefaultLocation);
            
            spnGender                       = view.FindViewById<Spinner>(Resource.Id.spnGender);
            adtGender                       = new SpinnerArrayAdapter(Activity, Resource.Layout.spinner_item_1, GenderList);
            adtGender.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spnGender.Adapter               = adtGender;
            // Starts on the trailing "Select Gender" prompt so no gender appears chosen.
            spnGender.SetSelection(adtGender.Count);
            spnAddress1                     = view.FindViewById<Spinner>(Resource.Id.spnAddress1);
            adtAddress1                     = new SpinnerArrayAdapter(Activity, Resource.Layout.spinner_item, lstAddress1);
            adtAddress1.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spnAddress1.Adapter             = adtAddress1;
            spnAddress1.ItemSelected        += (sender, e) =>
            {
                if (!IsAddress1Changable)
                {
                    IsAddress1Changable = true;
                    return;
                }
                evAddressLine1.Text         = lstAddress1[e.Position];
            };
            spnPostcode                     = view.FindViewById<Spinner>(Resource.Id.spnPostcode);
            // Each lookup result is one comma-separated line; fields 0 and 1 go to the address
            // lines, 5 to the city and 6 to the county, and fields 2 to 4 are not used. For "1
            // Main St, Flat 2, a, b, c, Belfast, County Antrim" the city becomes "Belfast" and the
            // county "County Antrim". Shorter lines leave the later fields untouched.
            spnPostcode.ItemSelected        += (sender, e) =>
            {
                string strAddress           = lstAddresses[e.Position];
                var addresses               = strAddress.Split(',');
                if (addresses != null)
                {
                    if (addresses.Length > 0)
                    {
                        evAddressLine1.Text = addresses[0].Trim();
                    }
                    if (addresses.Length > 1)
                    {
                        evAddressLine2.Text = addresses[1].Trim();
                    }
                    if (addresses.Length > 5)
                    {
                        evCity.Text         = addresses[5].Trim();
                    }
                    if (addresses.Length > 6)
                    {
                        evCounty.Text       = addresses[6].Trim();
                    }
                }
                // Reveals the manual address pane so the user can check or edit what was filled
                // in.
                lvContactDetails.Visibility = ViewStates.Visible;
            };
            evCounty                        = view.FindViewById<EditText>(Resource.Id.evCounty);
            spnCounty                       = view.FindViewById<Spinner>(Resource.Id.spnCounty);
            spnCounty.ItemSelected          += (sender, e) =>
            {
                // Skips the first event and any position at or past Count, which is where the
                // trailing prompt sits; both cases only arm the flag.
                if (!IsCountyChangable || e.Position >= adtCounty.Count)
                {
                    IsCountyChangable = true;
                    return;
                }
                evCounty.Text               = adtCounty[e.Position];
            };

            // The new password comes back through OnActivityResult with REQUEST_RESET_PASSWORD.
            lvResetPassword.Click           += (sender, e) =>
            {
                StartActivityForResult(new Intent(Activity, typeof(ResetPasswordActivity)), REQUEST_RESET_PASSWORD);
                Activity.OverridePendingTransition(Resource.Animation.enter_from_bottom, Resource.Animation.none);
            };
            // Each country tab sets its fixed index; the CountryIndex setter does the clearing and
            // re-layout.
            view.FindViewById(Resource.Id.lvNorthernIreland).Click         += (sender, e) => {
                CountryIndex                = 0;
            };
            view.FindViewById(Resource.Id.lvRepublicOfIreland).Click       += (sender, e) => {
                CountryIndex                = 1;
            };
            view.FindViewById(Resource.Id.lvGreatBritain).Click            += (sender, e) => {
                CountryIndex                = 2;
            };
            view.FindViewById(Resource.Id.lvDistanceUnit).Click            += (sender, e) =>
            {
                Activity.StartActivity(typeof(DistancesActivity));
                Activity.OverridePendingTransition(Resource.Animation.enter_from_bottom, Resource.Animation.none);
            };
            // The validated card number and expiry come back through OnActivityResult with
            // REQUEST_VALIDATE_CARD.
            view.FindViewById(Resource.Id.lvConfigureCard).Click           += (sender, e) =>
            {
                StartActivityForResult(new Intent(Activity, typeof(ValidateCardActivity)), REQUEST_VALIDATE_CARD);
                Activity.OverridePendingTransition(Resource.Animation.enter_from_bottom, Resource.Animation.none);
            };
            // Checks run in a fixed order and stop at the first failure with one alert: names,
            // email presence and format, password, then the signup-only checks of length,
            // confirmation match and postcode. Only after they all pass is connectivity checked
            // and the save started.
            view.FindViewById(Resource.Id.lvActionButton).Click            += async (sender, e) => {
                if (string.IsNullOrEmpty(evFirstName.Text.Trim()))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_FIRSTNAME, "ElvaDex");
                    return;
                }
                if (string.IsNullOrEmpty(evSurname.Text.Trim()))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_SURNAME, "ElvaDex");
                    return;
                }
                if (string.IsNullOrEmpty(evEmail.Text.Trim()))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_EMAIL, "ElvaDex");
                    return;
                }
                if (!EmailHelper.EmailIsValid(evEmail.Text.Trim()))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_WRONG_EMAIL, "ElvaDex");
                    return;
                }
                if (string.IsNullOrEmpty(evPassword.Text))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_PASSWORD, "ElvaDex");
                    return;
                }
                // Signup requires at least 7 characters, so "abcdef" (6) is rejected and "abcdefg"
                // (7) passes; in edit mode the password field is disabled and only its presence is
                // checked.
                if (IsSignup && evPassword.Text.Length < 7)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_PASSWORD_SHORT, "ElvaDex");
                    return;
                }
                if (IsSignup && !evConfirmPassword.Text.Equals(evPassword.Text))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_WRONG_MATCH_PASSWORD, "ElvaDex");
                    return;
                }
                // Republic of Ireland (index 1) has no lookup postcode, so the check applies only
                // to indexes 0 and 2.
                if (IsSignup && CountryIndex != 1 && string.IsNullOrEmpty(evPostcode.Text.Trim()))
                {
                    DialogsHelper.Alert(Constants.MESSAGE_EMPTY_POSTCODE, "ElvaDex");
                    return;
                }

                bool isOnline                   = await ElvaDexManager.IsOnline();
                if (!isOnline)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                    return;
                }

                // Every path below hides this loading dialog: after the API call returns, or in
                // the catch block.
                DialogsHelper.ShowLoading(IsSignup ? "Registering..." : "Saving...");
                try
                {
                    // Names are trimmed and passed through ToNormalCase; email is only trimmed and
                    // the password is sent as typed.
                    Member.Firstname            = evFirstName.Text.Trim().ToNormalCase();
                    Member.Surname              = evSurname.Text.Trim().ToNormalCase();
                    Member.Email                = evEmail.Text.Trim();
                    Member.Password             = evPassword.Text;
                    Member.Address              = evAddressLine1.Text.Trim();
                    Member.Address2             = evAddressLine2.Text.Trim();
                    Member.City                 = evCity.Text.Trim();
                    Member.County               = evCounty.Text.Trim();
                    Member.ContactNumber        = evTelephone.Text.Trim();
                    Member.MobileNumber         = evMobile.Text.Trim();
                    Member.CardNumber           = tvCardNumber.Text.Trim();
                    Member.ExpiryDate           = ExpiryDate;

                    if (IsSignup)
                    {
                        // The server country id is the tab index plus one, so Great Britain (index
                        // 2) is sent as 3; RetrieveMember reverses this mapping.
                        Member.CountryId        = CountryIndex + 1;
                        Member.CountryName      = Constants.COUNTRY_NAMES[CountryIndex];
                        // For indexes 0 and 2 the postcode comes from the lookup field and for
                        // index 1 from the separate field; in edit mode that separate field is the
                        // only postcode field, relabelled "Postcode" by Initialize.
                        if (CountryIndex != 1)
                        {
                            Member.PostCode     = evPostcode.Text.Trim();
                        }
                        else
                        {
                            Member.PostCode     = evAercode.Text.Trim();
                        }
                    }
                    else
                    {
                        Member.PostCode         = evAercode.Text.Trim();
                    }

                    // Signup registers a new member; edit mode updates the existing one using the
                    // id already held in Member.
                    var saveStatusDto           = IsSignup ? await ClubWebApi.MemberClient.Instance.RegisterAsync(Member) : await ClubWebApi.MemberClient.Instance.UpdateMemberAsync(Member);
                
                    DialogsHelper.HideLoading();

                    // Reading .Value assumes the status is present; a missing status or null
                    // response throws and ends in the catch block with the generic network error.
                    if (saveStatusDto.SaveSuccess.Value != ClubWebApi.SaveStatusDTOSaveSuccess.Success)
                    {
                        DialogsHelper.Alert(saveStatusDto.ErrorMessage, "ElvaDex");
                        return;
                    }

                    // The server-assigned id and scheme id are copied in before the member is
                    // stored in AppSetting.
                    Member.MemberId             = saveStatusDto.Id;
                    Member.SchemeId             = saveStatusDto.SchemeId;
                    AppSetting.Member           = Member;

                    AppSetting.Member.Firstname = AppSetting.Member.Firstname.ToNormalCase();
                    AppSetting.Member.Surname   = AppSetting.Member.Surname.ToNormalCase();
                    // A token is copied only when the response carries a member object; otherwise
                    // the existing TokenId is kept.
                    if (saveStatusDto.Member != null)
                    {
                        AppSetting.Member.TokenId   = saveStatusDto.Member.TokenId;
                    }
                }
                catch
                {
                    // Any exception from building the member, the API call or storing the result
                    // ends here, so the password below is not stored and the flow does not
                    // advance.
                    DialogsHelper.HideLoading();
                    DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                    return;
                }
                // Reached only after a successful save, so AppSetting.Password always matches the
                // last accepted password.
                AppSetting.Password             = evPassword.Text;

                // Signup moves the host SignupActivity on to its next step; the cast assumes the
                // fragment is hosted there. Editing stays on the screen and scrolls back to the
                // top.
                if (IsSignup)
                {
                    (Activity as SignupActivity).StepIndex = 2;
                }
                else
                {
                    if (scrollView != null)
                    {
                        scrollView.SmoothScrollTo(0, 0);
                    }
                }
            };

            tvFindAddress.Click             += FindAddress_Click;

            // The keyboard action on the postcode field runs the same lookup as tapping the link;
            // the handler ignores its arguments, so nulls are passed.
            evPostcode.EditorAction         += (sender, e) => {
                FindAddress_Click(null, null);
            };

            // Menu and notification controls are wired only in profile mode; the menu tap assumes
            // the host is HomeActivity.
            if (!IsSignup)
            {
                view.FindViewById(Resource.Id.lvMenuButton).Click       += (sender, e) => {
                    (Activity as HomeActivity).ToggleMenu();
                };
                lvNotification.Click                                    += (sender, e) => {
                    Activity.StartActivity(typeof(NotificationActivity));
                    Activity.OverridePendingTransition(Resource.Animation.enter_from_right, Resource.Animation.exit_to_left);
                };
            }

            // Runs after all views are bound because the CountryIndex setter and RetrieveMember
            // both write to them.
            Initialize();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Refreshed on every resume so a unit picked in DistancesActivity shows when the user
            // returns.
            tvDistanceUnit.Text             = ElvaDexManager.GetEnumDisplayName(AppSetting.DistanceUnit);
        }

        /// <summary>
        /// Does nothing for a blank postcode. Otherwise it checks connectivity, fetches the
        /// addresses, and fills and opens the postcode spinner. The address pane is shown whether
        /// the lookup finds results, finds none or fails, so manual entry is always possible.
        /// </summary>
        async void FindAddress_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(evPostcode.Text.Trim()))
            {
                bool isOnline       = await ElvaDexManager.IsOnline();
                if (!isOnline)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                    return;
                }

                DialogsHelper.ShowLoading("");
                try
                {
                    var response    = await ClubWebApi.MemberClient.Instance.GetAddressAsync(evPostcode.Text.Trim(), "0");
                    DialogsHelper.HideLoading();
                    lvContactDetails.Visibility             = ViewStates.Visible;
                    // A null response, a null list and an empty list are all treated as not found.
                    if (response == null || response.Addresses == null || response.Addresses.Count == 0)
                    {
                        DialogsHelper.Alert("Address not found, please enter it manually!", "ElvaDex");
                        return;
                    }

                    // The list is rebuilt in place because the spinner handler reads lstAddresses
                    // by position.
                    lstAddresses.Clear();
                    foreach (var address in response.Addresses)
                    {
                        lstAddresses.Add(address);
                    }
                    // SpinnerArrayAdapter hides its last item as the prompt, so the list ends with one.
                    lstAddresses.Add("Select Address");

                    // A fresh adapter is bound for each lookup, and PerformClick opens the
                    // dropdown immediately so the user can pick a result.
                    adtPostcode                             = new SpinnerArrayAdapter(Activity, Resource.Layout.spinner_item, lstAddresses);
                    adtPostcode.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
                    spnPostcode.Adapter                     = adtPostcode;
                    adtPostcode.NotifyDataSetChanged();
                    spnPostcode.PerformClick();
                }
                catch
                {
                    lvContactDetails.Visibility             = ViewStates.Visible;
                    DialogsHelper.HideLoading();
                    DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                }
            }
        }
        /// <summary>
        /// Applies the mode-dependent layout, then either starts a fresh signup at country index 0
        /// or loads the stored member for editing.
        /// </summary>
        void Initialize()
        {
            if (lvNotification != null)
            {
                // Invisible rather than Gone, so the indicator keeps its space when there are no
                // notifications.
                lvNotification.Visibility   = ElvaDexManager.ReadNotifications().Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
            }
            tvActionButton.Text             = IsSignup ? "CONTINUE" : "SAVE ACCOUNT";
            // The password can be typed only during signup; in edit mode it changes only through
            // the reset-password flow.
            evPassword.Enabled              = IsSignup;
            lvResetPassword.Visibility      = IsSignup ? ViewStates.Gone : ViewStates.Visible;
            rvConfirmPassword.Visibility    = IsSignup ? ViewStates.Visible : ViewStates.Gone;
            lvCountryPane.Visibility        = IsSignup ? ViewStates.Visible : ViewStates.Gone;
            lvContactDetails.Visibility     = IsSignup ? ViewStates.Gone : ViewStates.Visible;
            // The address-line-1 picker always starts hidden, with the field widened to the
            // smaller margin.
            HiddenAddressLine1Picker        = true;
            lvCardDetails.Visibility        = IsSignup ? ViewStates.Gone : ViewStates.Visible;

            if (IsSignup)
            {
                // Setting the property, not the field, runs the setter's reset and rebuilds the
                // county spinner for the first country.
                CountryIndex                = 0;
                // Card details come from SignupActivity; the cast assumes that is the host in
                // signup mode. The expiry label is set only when a date is present.
                tvCardNumber.Text           = (Activity as SignupActivity).CardNumber;
                ExpiryDate                  = (Activity as SignupActivity).CardExpiry;
                if (ExpiryDate.HasValue)
                {
                    tvCardExpiry.Text       = ExpiryDate.Value.ToString("MM / yyyy");
                }
            }
            else
            {
                // Edit mode has no country pane, so the postcode lives in the field that signup
                // uses for the Republic of Ireland, relabelled here.
                tvAercode.Text              = "Postcode";
                evAercode.Hint              = "Enter Postcode";
                RetrieveMember();
            }
            if (scrollView != null)
            {
                scrollView.ScrollY          = 0;
            }
        }

        /// <summary>
        /// Focus moves to the next field the user can actually see; when no listed target is
        /// visible, focus stays where it is.
        /// </summary>
        void EditText_EditorActions(object sender, TextView.EditorActionEventArgs e)
        {
            if (sender == evEmail)
            {
                // Password is enabled only in signup, so in edit mode email skips ahead to the
                // postcode or the address.
                if (evPassword.Enabled)
                {
                    evPassword.RequestFocus();
                }
                else if (lvCountryPane.Visibility == ViewStates.Visible && lvPostcode.Visibility == ViewStates.Visible)
                {
                    evPostcode.RequestFocus();
                }
                else if (lvContactDetails.Visibility == ViewStates.Visible)
                {
                    evAddressLine1.RequestFocus();
                }
            }
            else if (sender == evConfirmPassword)
            {
                if (lvCountryPane.Visibility == ViewStates.Visible && lvPostcode.Visibility == ViewStates.Visible)
                {
                    evPostcode.RequestFocus();
                }
                else if (lvContactDetails.Visibility == ViewStates.Visible)
                {
                    evAddressLine1.RequestFocus();
                }
            }
            else if (sender == evCounty)
            {
                if (rvAercode.Visibility == ViewStates.Visible)
                {
                    evAercode.RequestFocus();
                }
                else
                {
                    evTelephone.RequestFocus();
                }
            }
        }

        /// <summary>
        /// Loads the stored member into the form; unlike the CountryIndex setter, it does not clear
        /// fields or touch the country tabs.
        /// </summary>
        void RetrieveMember()
        {
            Member                          = AppSetting.Member;
            int countryId                   = 0;
            if (Member.CountryId != null)
            {
                // Reverses the plus-one mapping used on save and clamps it to 0..2, so id 3 gives
                // 2, id 7 also gives 2, id 0 gives 0, and a null id stays 0.
                countryId                   = Math.Max(0, Math.Min(2, (int)Member.CountryId - 1));
            }
            adtCounty                       = new SpinnerArrayAdapter(Activity, Resource.Layout.spinner_item, CountyList[countryId]);
            adtCounty.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spnCounty.Adapter               = adtCounty;
            // Starts the county spinner on its prompt; the saved county text is written straight
            // into evCounty below instead.
            spnCounty.SetSelection(adtCounty.Count);
            evFirstName.Text                = Member.Firstname;
            evSurname.Text                  = Member.Surname;
            evEmail.Text                    = Member.Email;
            // The password field is filled from the value stored after the last successful save or
            // signup, not from the member record.
            evPassword.Text                 = AppSetting.Password;
            evAddressLine1.Text             = Member.Address;
            evAddressLine2.Text             = Member.Address2;
            evCity.Text                     = Member.City;
            evCounty.Text                   = Member.County;
            evAercode.Text                  = Member.PostCode;
            evTelephone.Text                = Member.ContactNumber;
            evMobile.Text                   = Member.MobileNumber;
            tvCardNumber.Text               = Member.CardNumber;
            ExpiryDate                      = Member.ExpiryDate;
            if (ExpiryDate.HasValue)
            {
                tvCardExpiry.Text           = ExpiryDate.Value.ToString("MM / yyyy");
            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The expiry comes back as a tick count and is rebuilt with new DateTime(ticks); a
            // missing extra gives 0 ticks, the minimum date, shown as "01 / 0001".
            if (requestCode == REQUEST_VALIDATE_CARD && resultCode == (int)Android.App.Result.Ok)
            {
                // validate card
                tvCardNumber.Text           = data.GetStringExtra(ValidateCardActivity.INTENT_CARD_NUMBER);
                // The number label is replaced, and Member receives both values on the next save.
                var cardExpiry              = data.GetLongExtra(ValidateCardActivity.INTENT_CARD_EXPIRY, 0);
                ExpiryDate                  = new DateTime(cardExpiry);
                tvCardExpiry.Text           = ExpiryDate.Value.ToString("MM / yyyy");
            }
            else if (requestCode == REQUEST_RESET_PASSWORD && resultCode == (int)Android.App.Result.Ok)
            {
                // reset password
                evPassword.Text             = data.GetStringExtra(ResetPasswordActivity.INTENT_PASSWORD);
            }
        }

    }
}
