/*
 * Shows a grid of offer categories that the member ticks or unticks, in one of three modes:
 * signup, editing sub categories, or picking top-level group categories. OnViewCreated finds the
 * views and wires the handlers. Initialize then sets texts and visibility, and RefreshCategories
 * fills CategoryList, which the grid adapter shares by reference. In sub-category mode the
 * unticked categories are the exclusions: they are loaded from the member service on refresh, and
 * on the action bar press they are sent back and stored in AppSetting. In group mode each tap
 * reports the ticked categories through OnItemSelected instead. Signup forces sub-category mode
 * and ends by downloading offers, then opening the tour or home screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;

using static ClubWebApi.MemberClient;
using Task = System.Threading.Tasks.Task;

namespace ElvaDex.Droid
{
    public class CategoryFragment : BaseFragment
    {
        /// <summary>
        /// The constructor replaces this value, so a fragment built with new CategoryFragment() is
        /// not in signup mode.
        /// </summary>
        public bool IsSignup = true;
        /// <summary>
        /// True lists sub categories and sends exclusions on save; false lists group categories and
        /// reports each tap through OnItemSelected. Initialize and RefreshCategories read it, so it
        /// must be set before the view is created; signup forces it to true.
        /// </summary>
        public bool IsSubCategories = true;

        /// <summary>
        /// Receives the ticked categories after each tap in group mode, or null when none are
        /// ticked (see GetSelectedCategories).
        /// </summary>
        public Action<Enums.CategoryType[]> OnItemSelected;

        private View lvFooter;
        private View lvActionPane;
        private View lvActionShadow;

        private TextView tvTitle;
        private TextView tvAction;

        private GridView gridCategories;
        private CategoryGridAdater adtCategories;
        /// <summary>
        /// Backing list for the grid. The adapter is given this same instance, so flipping
        /// IsSelected here and calling NotifyDataSetChanged redraws the ticks.
        /// </summary>
        private List<CategoryModel> CategoryList = new List<CategoryModel>();

        public CategoryFragment(bool isSignup = false)
        {
            IsSignup = isSignup;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.lv_category_fragment, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            tvTitle = view.FindViewById<TextView>(Resource.Id.tv_title);

            lvFooter = view.FindViewById(Resource.Id.lvFooter);

            lvActionPane = view.FindViewById(Resource.Id.lvActionPane);
            lvActionShadow = view.FindViewById(Resource.Id.lvActionShadow);
            tvAction = view.FindViewById<TextView>(Resource.Id.tvAction);

            gridCategories = view.FindViewById<GridView>(Resource.Id.gridCategories);
            gridCategories.VerticalScrollBarEnabled = false;
            adtCategories = new CategoryGridAdater(Activity);
            gridCategories.Adapter = adtCategories;
            // A tap flips the tile's tick. In group mode the handler then waits 300 ms and passes
            // the ticked set to OnItemSelected; in sub-category mode nothing is sent until the
            // action bar is pressed.
            gridCategories.ItemClick += async (sender, e) =>
            {
                CategoryList[e.Position].IsSelected = !CategoryList[e.Position].IsSelected;
                adtCategories.NotifyDataSetChanged();
                if (!IsSubCategories)
                {
                    await Task.Delay(300);
                    OnItemSelected?.Invoke(GetSelectedCategories());
                }
            };

            // Saves the choice in a fixed order: exclusions go to the server first, then to
            // AppSetting, then signup downloads offers before navigating. A failure at an early
            // step returns before the later steps run.
            view.FindViewById(Resource.Id.lvActionBar).Click += async (sender, e) =>
            {
                // If network is not available, return.
                var isOnline = await ElvaDexManager.IsOnline();
                if (!isOnline)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                    return;
                }

                // Save excluded sub categories
                if (IsSignup || IsSubCategories)
                {
                    // Signup shows "Downloading..." because it fetches offers after the save.
                    DialogsHelper.ShowLoading(IsSignup ? "Downloading..." : "Saving...");
                }

                if (IsSubCategories)
                {
                    // Builds a comma list of the unticked category ids, for example unticked 3
                    // and 7 gives "3,7". Everything ticked gives an empty string.
                    var sExcludedCatIDs = "";
                    // The ids sent are the unticked ones, the same list ExcludedSubCategories
                    // stores below.
                    var excludeList = CategoryList.Where(x => !x.IsSelected)?.Select(x => x.Category)?.ToList();

                    if (excludeList != null)
                    {
                        foreach (var category in excludeList)
                        {
                            if (!string.IsNullOrEmpty(sExcludedCatIDs))
                            {
                                sExcludedCatIDs += ",";
                            }
                            sExcludedCatIDs += ((int)category).ToString();
                        }
                    }

                    try
                    {
                        var saveStatus = await Instance.UpdateCategoryExclusionsAsync(AppSetting.Member.MemberId.Value, sExcludedCatIDs);
                        // Outside signup, a null status, a failed status or an exception stops the
                        // save here, with the dialog hidden and nothing stored locally. During
                        // signup every outcome is ignored and the flow goes on.
                        if (!IsSignup)
                        {
                            if (saveStatus?.SaveSuccess == null)
                            {
                                DialogsHelper.HideLoading();
                                DialogsHelper.Alert(Constants.MESSAGE_CANNOT_UPDATE_CATEGORIES, "ElvaDex");
                                return;
                            }
                            if (saveStatus.SaveSuccess != ClubWebApi.SaveStatusDTOSaveSuccess.Success)
                            {
                                DialogsHelper.HideLoading();
                                DialogsHelper.Alert(saveStatus.ErrorMessage, "ElvaDex");
                                return;
                            }
                        }
                    }
                    catch
                    {
                        if (!IsSignup)
                        {
                            DialogsHelper.HideLoading();
                            DialogsHelper.Alert(Constants.MESSAGE_CANNOT_UPDATE_CATEGORIES, "ElvaDex");
                            return;
                        }
                    }
                }
                // Stored in every mode that reaches this point, including signup whether or not
                // the server call succeeded. RefreshCategories falls back to this list when the
                // server gives none.
                AppSetting.ExcludedSubCategories = CategoryList.Where(x => !x.IsSelected)?.Select(x => x.Category)?.ToList();

                // go to home screen
                if (IsSignup)
                {
                    // Only signup waits for offers. If the download fails, the member stays on
                    // this screen with the choice already stored.
                    var isValid = await ElvaDexManager.DownloadHomeOffers();
                    DialogsHelper.HideLoading();

                    if (!isValid)
                    {
                        DialogsHelper.Alert(Constants.MESSAGE_CANNOT_GET_OFFERS, "ElvaDex");
                        return;
                    }
                }
                else
                {
                    DialogsHelper.HideLoading();
                }

                if (IsSignup)
                {
                    // HomeActivity.OnCreate sets PREF_ALREADY_LAUNCHED and logout clears it, so a
                    // member who has not yet reached the home screen goes through the tour first.
                    // TourActivity then opens HomeActivity itself.
                    if (!PrefManager.ReadPrefBoolean(Constants.PREF_ALREADY_LAUNCHED))
                    {
                        Activity.StartActivity(typeof(TourActivity));
                        Activity.OverridePendingTransition(Resource.Animation.push_up_in, Resource.Animation.push_down_out);
                        Activity.Finish();
                    }
                    else
                    {
                        Activity.StartActivity(typeof(HomeActivity));
                        Activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                        Activity.Finish();
                    }
                }
                else
                {
                    // Outside signup the fragment stays on screen, and its host, either
                    // CategoryActivity or a parent ManageCategoryFragment, scrolls back to the
                    // top.
                    if (Activity is CategoryActivity)
                    {
                        (Activity as CategoryActivity)?.ScrollToTop();
                    }
                    else if (ParentFragment is ManageCategoryFragment)
                    {
                        (ParentFragment as ManageCategoryFragment)?.ScrollToTop();
                    }
                }
            };

            Initialize();
        }

        private void Initialize()
        {
            // Init title text
            if (IsSignup)
            {
                // Signup always edits sub categories, whatever IsSubCategories was set to.
                IsSubCategories = true;
            }

            if (IsSignup)
            {
                tvTitle.Text = "Click on the categories below to let us know what offers you are most interested in. This will help us know what offers our members want most. You can change these at any time in Your Account.";
            }
            else
            {
                tvTitle.Text = IsSubCategories ? "What type of offers are you interested in? Select your areas of interest for offers tailored to your likes." : "Categories";
            }

            // Hide footer
            lvFooter.Visibility = ViewStates.Gone;

            // Set action bar visibility
            lvActionPane.Visibility = IsSubCategories ? ViewStates.Visible : ViewStates.Gone;
            lvActionShadow.Visibility = IsSubCategories ? ViewStates.Visible : ViewStates.Gone;

            // Only the non-signup sub-category screen relabels the action bar; signup keeps the
            // text from the layout.
            if (!IsSignup && IsSubCategories)
            {
                tvAction.Text = "SAVE INTERESTS";
            }

            // Runs last because it reads IsSubCategories after signup has forced it.
            RefreshCategories();
        }

        /// <summary>
        /// This is async void, so OnViewCreated does not wait for it and the grid stays empty until
        /// the exclusions load. In sub-category mode while offline, it alerts and returns without
        /// filling the grid.
        /// </summary>
        private async void RefreshCategories()
        {
            List<Enums.CategoryType> filters = null;

            // load member prefs
            if (IsSubCategories)
            {
                // If network is not available, return.
                var isOnline = await ElvaDexManager.IsOnline();
                if (!isOnline)
                {
                    DialogsHelper.Alert(Constants.MESSAGE_OFFLINE, "ElvaDex");
                    return;
                }

                DialogsHelper.ShowLoading("Loading...");

                try
                {
                    // The server list takes precedence, with its integer ids cast to CategoryType.
                    // A null response, a null list or any exception leaves filters null, so the
                    // locally stored exclusions are used instead.
                    var catExclusionList = await Instance.GetCategoryExclusionsAsync(AppSetting.Member.MemberId.Value);
                    if (catExclusionList != null && catExclusionList.M_Item2 != null)
                    {
                        filters = catExclusionList.M_Item2.Select(x => (Enums.CategoryType)x)?.ToList();
                    }
                }
                catch
                {
                }

                DialogsHelper.HideLoading();
            }

            if (filters == null)
            {
                // Never null: with nothing stored locally this is an empty list.
                filters = AppSetting.ExcludedSubCategories;
            }

            // The list is rebuilt from scratch on each call, so a repeat call does not duplicate
            // tiles.
            CategoryList.Clear();

            // Keeps every CategoryType value that belongs to the current mode, sorted by its order
            // index.
            var nCategoryList = Enum.GetValues(typeof(Enums.CategoryType)).Cast<Enums.CategoryType>().Where(x => IsSubCategories ? ElvaDexManager.IsSubCategory(x) : ElvaDexManager.IsGroupCategory(x)).OrderBy(x => ElvaDexManager.GetOrderIndex(x, IsSubCategories)).ToList();

            foreach (var item in nCategoryList)
            {
                var cat = new CategoryModel();
                // The same order index picks the tile's image, so entry n of
                // SubCategoryImageResIds or CategoryImageResIds must be the image for the category
                // whose order index is n.
                var nIndex = ElvaDexManager.GetOrderIndex(item, IsSubCategories);
                cat.Category = item;
                cat.ImageResId = IsSubCategories ? ImageHelper.SubCategoryImageResIds[nIndex] : ImageHelper.CategoryImageResIds[nIndex];
                // Parsed as (!IsSignup && IsSubCategories) ? ... : false. Only the edit screen
                // pre-ticks tiles, ticking each category not in the exclusions; signup and group
                // mode start with nothing ticked.
                cat.IsSelected = !IsSignup && IsSubCategories ? !filters.Contains(item) : false;

                CategoryList.Add(cat);
            }

            // Sizes the grid to show every row at once. Example: 12 tiles in sub-category mode on
            // a 1080 px screen, where DpToPx gives 6 px for 2 dp, 24 px for 8 dp and 132 px for 44
            // dp. Then rows = ceil(12 / 5) = 3, width = (1080 - 6 * 4 - 24 * 2) / 5 = 201.6,
            // height = 201.6 + 132 = 333.6, and grid = (int)(333.6 * 3 + 2 * 6) = 1012 px.
            var nVerticalCount = IsSubCategories ? 5 : 4;
            var nRowCount = (int)Math.Ceiling((double)CategoryList.Count / nVerticalCount);
            var nSpacePx = ResourceHelper.DpToPx(Activity, IsSubCategories ? 2 : 8);
            var nItemWidth = (float)((ResourceHelper.GetScreenWidth(Activity)) - (nSpacePx) * (nVerticalCount - 1) - ResourceHelper.DpToPx(Activity, 8) * 2) / nVerticalCount;
            // The 44 and 58 dp added here match the title heights that CategoryGridAdater.GetView
            // sets, so a change to one needs the same change to the other.
            var nItemHeight = nItemWidth + ResourceHelper.DpToPx(Activity, IsSubCategories ? 44 : 58);
            var nGridHeight = (int)(nItemHeight * nRowCount + (nRowCount > 0 ? (nRowCount - 1) * nSpacePx : 0));
            ResourceHelper.SetHeightByPixel(gridCategories, nGridHeight);

            gridCategories.NumColumns = nVerticalCount;
            gridCategories.SetHorizontalSpacing(nSpacePx);
            adtCategories.ItemList = CategoryList;
            adtCategories.IsSubCategories = IsSubCategories;

            adtCategories.NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns null rather than an empty array when nothing is ticked, so OnItemSelected
        /// receives null after the last tick is removed.
        /// </summary>
        public Enums.CategoryType[] GetSelectedCategories()
        {
            var selectedCatList = CategoryList.Where(x => x.IsSelected)?.Select(x => x.Category)?.ToList();
            if (selectedCatList != null && selectedCatList.Count > 0)
            {
                return selectedCatList.ToArray();
            }
            return null;
        }
    }
}
