/*
 * Collects a card number typed across seven input boxes (three characters in the first, one in
 * each other) and checks it with the card web service when the continue control is clicked.
 * OnViewCreated registers the boxes in order, moves focus forward as each fills and seeds them
 * from InitCardNumber. A valid card with an expiry date raises CardNumberChanged with the joined
 * number and expiry. Outside signup the member's card is updated first; in signup the hosting
 * activity then moves to step 1.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;

namespace ElvaDex.Droid
{
    public class ValidateCardFragment : BaseFragment
    {
        /// <summary>
        /// The constructor overwrites this default. It selects between updating the member's stored
        /// card and advancing the signup activity.
        /// </summary>
        public bool IsSignup = true;
        public string InitCardNumber = "";
        /// <summary>
        /// Raised only after validation succeeds (and, outside signup, after the card update
        /// succeeds), with the joined number and the service's expiry date.
        /// </summary>
        public Action<string, DateTime> CardNumberChanged;
        private TextView tvAction;
        private List<EditText> EditTextList = new List<EditText>();

        /// <summary>
        /// The getter joins the box texts in list order. The setter slices 3 characters and then 1
        /// per box, so it needs 9 characters. A shorter value makes Substring throw, and the empty
        /// catch swallows it: "12345" fills "123", "4", "5" and leaves the remaining boxes
        /// untouched, while "" changes nothing.
        /// </summary>
        private string CardNumber
        {
            get
            {
                string retVal = "";
                for (int i = 0; i < EditTextList.Count; i ++)
                {
                    retVal += EditTextList[i].Text;
                }
                return retVal;
            }
            set
            {
                try
                {
                    int nStart = 0;
                    for (int i = 0; i < EditTextList.Count; i++)
                    {
                        EditTextList[i].Text = value.Substring(nStart, i == 0 ? 3 : 1);
                        nStart += i == 0 ? 3 : 1;
                    }
                }
                catch { }

            }
        }

        public ValidateCardFragment(bool isSignup = false)
        {
            IsSignup = isSignup;
        }

        #region Overrides
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_validate_card, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            tvAction = view.FindViewById<TextView>(Resource.Id.tv_action);

            // Clearing first stops a recreated view from appending a second set of boxes. The
            // order of the Adds fixes each box's index, used both as its Tag and by the CardNumber
            // slicing.
            EditTextList.Clear();
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card0));
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card1));
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card2));
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card3));
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card4));
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card5));
            EditTextList.Add(view.FindViewById<EditText>(Resource.Id.et_card6));

            for (int i = 0; i < EditTextList.Count; i ++)
            {
                // The shared handler reads this Tag to learn which box fired.
                EditTextList[i].Tag = i;
                EditTextList[i].TextChanged += (sender, e) =>
                {
                    EditText et = sender as EditText;
                    int nIndex = (int)et.Tag;
                    int nLimit = nIndex == 0 ? 3 : 1;
                    // Once a box reaches its length (3 for index 0, else 1), focus jumps to the
                    // next box and selects its text so typing replaces it. The last box hides the
                    // keyboard instead. This also fires when the CardNumber setter fills the
                    // boxes.
                    if (EditTextList[nIndex].Text.Length >= nLimit)
                    {
                        if (nIndex == 6)
                        {
                            KeyboardHelper.HideKeyboard(EditTextList[nIndex]);
                        }
                        else
                        {
                            EditTextList[nIndex + 1].RequestFocus();
                            EditTextList[nIndex + 1].SelectAll();
                        }
                    }
                };
            }

            view.FindViewById(Resource.Id.ll_continue).Click += async (sender, e) =>
                {
                    // This only rejects empty boxes, so a first box with one or two characters
                    // passes.
                    for (int i = 0; i < EditTextList.Count; i ++)
                    {
                        if (string.IsNullOrEmpty(EditTextList[i].Text))
                        {
                            DialogsHelper.Alert(Constants.MESSAGE_WRONG_CARDNUMBER, "ElvaDex");
                            return;
                        }
                    }

                    if (!await ElvaDexManager.IsOnline())
                    {
                        DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                        return;
                    }

                    DialogsHelper.ShowLoading("");
                    DateTime? cardExpiry;
                    try
                    {
                        var header = await ClubWebApi.CardClient.Instance.IsCardNumberValidAsync(CardNumber);
                        // In signup the spinner closes right after the check. Otherwise it stays
                        // up until the update call returns.
                        if (IsSignup)
                        {
                            DialogsHelper.HideLoading();
                        }
                        // cardExpiry is assigned only on this branch, and every other path
                        // returns. That guarantees cardExpiry.Value below has a value.
                        if (header.ReturnCode == ClubWebApi.MessageHeaderReturnCode.None && header.ExpiryDate.HasValue)
                        {
                            cardExpiry = header.ExpiryDate;
                            if (!IsSignup)
                            {
                                var result = await ClubWebApi.CardClient.Instance.UpdateCardAsync(CardNumber, AppSetting.Member.MemberId.Value);
                                DialogsHelper.HideLoading();
                                if (result.SaveSuccess.Value != ClubWebApi.SaveStatusDTOSaveSuccess.Success)
                                {
                                    DialogsHelper.Alert(result.ErrorMessage, "ElvaDex");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            DialogsHelper.HideLoading();
                            DialogsHelper.Alert(header.DisplayMessage, "ElvaDex");
                            return;
                        }
                    }
                    catch
                    {
                        DialogsHelper.HideLoading();
                        DialogsHelper.Alert(Constants.MESSAGE_NETWORK_ERROR, "ElvaDex");
                        return;
                    }

                    if (CardNumberChanged != null)
                    {
                        CardNumberChanged(CardNumber, cardExpiry.Value);
                    }

                    // Assumes the host activity is a SignupActivity whenever IsSignup is true.
                    if (IsSignup)
                    {
                        (Activity as SignupActivity).StepIndex = 1;
                    }
                };

            tvAction.Text = IsSignup ? "CONTINUE" : "VALIDATE CARD";
            // Runs after the TextChanged handlers are attached, so seeding the boxes also advances
            // focus through them.
            CardNumber = InitCardNumber;
        }

        #endregion
    }
}
