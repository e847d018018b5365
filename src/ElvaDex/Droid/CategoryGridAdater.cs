/*
 * Holds the drawable tables that map category order indexes and other type indexes to icons, and
 * the adapter that draws the category grid for CategoryFragment. The fragment sets ItemList to its
 * own CategoryList and IsSubCategories to its mode, then calls NotifyDataSetChanged. On every
 * redraw, GetView reads each CategoryModel's image, tick and title from that shared list. The
 * image tables are plain arrays read by position, so their order is the contract with whatever
 * computes the index.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;

namespace ElvaDex.Droid
{
    /// <summary>
    /// Static lookup tables read by index, so reordering entries changes which icon each index
    /// shows.
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// CategoryFragment.RefreshCategories indexes this table by ElvaDexManager.GetOrderIndex
        /// for group categories. An index at or beyond the array's length throws
        /// IndexOutOfRangeException there.
        /// </summary>
        public static int[] CategoryImageResIds = new int[] {
            Resource.Drawable.large_iconalliedhealthandservices,
            Resource.Drawable.large_icon_causes_charities,
            Resource.Drawable.large_icon_cinemas,
            Resource.Drawable.large_iconclubs,
            Resource.Drawable.large_icon_competitions,
            Resource.Drawable.large_icon_department_stores,
            Resource.Drawable.large_icon_distributors,
            Resource.Drawable.large_icon_electronics_computers,
            Resource.Drawable.large_icon_fashion_accessories,
            Resource.Drawable.large_icon_furniture,
            Resource.Drawable.large_icon_health_care_pharmacies_etc,
            Resource.Drawable.large_icon_home_and_garden,
            Resource.Drawable.large_iconlodgingaccommodation,
            Resource.Drawable.large_icon_markets_and_fairs,
            Resource.Drawable.large_icon_recreation_hobby,
            Resource.Drawable.large_icon_retail_galleries_and_department_stores,
            Resource.Drawable.large_icon_services,
        };

        /// <summary>
        /// The same rule holds for sub categories: entry n is the icon of the sub category whose
        /// order index is n.
        /// </summary>
        public static int[] SubCategoryImageResIds = new int[] {
            Resource.Drawable.large_icon_art_craft,
            Resource.Drawable.large_icon_toys_games_and_hobbies,
            Resource.Drawable.large_icon_appliances,
            Resource.Drawable.large_icon_automotive,
            Resource.Drawable.large_icon_bags,
            Resource.Drawable.large_icon_photography_video_games,
            Resource.Drawable.large_icon_clothing,
            Resource.Drawable.large_icon_cosmetics,
            Resource.Drawable.large_icon_books,
            Resource.Drawable.large_icon_electronics,
            Resource.Drawable.large_icon_shoes,
            Resource.Drawable.large_icon_clinics,
            Resource.Drawable.large_icon_computers,
            Resource.Drawable.large_icon_drugstore,
            Resource.Drawable.large_icon_galleries,
            Resource.Drawable.large_icon_dentist,
            Resource.Drawable.large_icon_department_stores,
            Resource.Drawable.large_icon_florist,
            Resource.Drawable.large_icon_furniture,
            Resource.Drawable.large_icon_glasses,
            Resource.Drawable.large_icon_homewares,
            Resource.Drawable.large_icon_jewellery,
            Resource.Drawable.large_icon_lawyers,
            Resource.Drawable.large_icon_lodging,
            Resource.Drawable.large_icon_appliances_services,
            Resource.Drawable.large_icon_markets_and_fairs,
            Resource.Drawable.large_icon_pets,
            Resource.Drawable.large_icon_real_estate
        };

        /// <summary>
        /// The three RedemptionType tables are parallel: the same position in each is the same type
        /// drawn in a different style. An entry added to one needs adding to all three at the same
        /// position.
        /// </summary>
        public static int[] RedemptionTypeImageResIds = new int[] {
            Resource.Drawable.icon_type_coupon_code_image,
            Resource.Drawable.icon_type_instant_win_image,
            Resource.Drawable.icon_type_product_offer_image,
            Resource.Drawable.icon_type_product_offer_image,
            Resource.Drawable.icon_type_voucher_image,
            Resource.Drawable.icon_type_coupon_code_image,
            Resource.Drawable.icon_type_instant_win_image,
            Resource.Drawable.icon_type_buy1get1_image,
            Resource.Drawable.icon_type_coupon_code_image,
            0,
            Resource.Drawable.icon_type_instant_win_image,
        };
        public static int[] RedemptionTypeWhiteImageResIds = new int[] {
            Resource.Drawable.icon_type_coupon_code_whitebg_image,
            Resource.Drawable.icon_type_instant_win_whitebg_image,
            Resource.Drawable.icon_type_product_offer_whitebg_image,
            Resource.Drawable.icon_type_product_offer_whitebg_image,
            Resource.Drawable.icon_type_voucher_whitebg_image,
            Resource.Drawable.icon_type_coupon_code_whitebg_image,
            Resource.Drawable.icon_type_instant_win_whitebg_image,
            Resource.Drawable.icon_type_buy1get1_whitebg_image,
            Resource.Drawable.icon_type_coupon_code_whitebg_image,
            0,
            Resource.Drawable.icon_type_instant_win_whitebg_image,
        };
        public static int[] RedemptionTypeButtonWhiteImageResIds = new int[] {
            Resource.Drawable.icon_typebutton_coupon_code_whitebg_image,
            Resource.Drawable.icon_typebutton_instant_win_image,
            Resource.Drawable.icon_typebutton_product_offer_image,
            Resource.Drawable.icon_typebutton_product_offer_image,
            Resource.Drawable.icon_typebutton_voucher_image,
            Resource.Drawable.icon_typebutton_coupon_code_whitebg_image,
            Resource.Drawable.icon_typebutton_instant_win_image,
            Resource.Drawable.icon_typebutton_buy1get1_image,
            Resource.Drawable.icon_typebutton_coupon_code_whitebg_image,
            0,
            Resource.Drawable.icon_typebutton_instant_win_image,
        };
    }

    public class CategoryGridAdater : BaseAdapter<CategoryModel>
    {
        /// <summary>
        /// Used only to get a LayoutInflater when a new tile view has to be made.
        /// </summary>
        Context mContext;

        /// <summary>
        /// CategoryFragment replaces this list with its CategoryList, so the adapter and the
        /// fragment share one list object.
        /// </summary>
        public List<CategoryModel> ItemList = new List<CategoryModel>();
        /// <summary>
        /// Chooses the title text, size and height for each tile.
        /// </summary>
        public bool IsSubCategories = true;

        public CategoryGridAdater(Context context)
        {
            mContext = context;
        }
        /// <summary>
        /// Returns zero for a null ItemList, so the grid shows nothing instead of throwing.
        /// </summary>
        public override int Count
        {
            get
            {
                if (ItemList == null)
                {
                    return 0;
                }

                return ItemList.Count;
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a position outside ItemList.
        /// </summary>
        public override CategoryModel this[int position]
        {
            get
            {
                return ItemList[position];
            }
        }

        public override Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// The position doubles as the id, so ids stay stable only while the list is not reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// AddItem and InsertItem change the shared list directly; the caller must call
        /// NotifyDataSetChanged for the grid to show the change.
        /// </summary>
        public void AddItem(CategoryModel item)
        {
            ItemList.Add(item);
        }

        public void InsertItem(int index, CategoryModel item)
        {
            ItemList.Insert(index, item);
        }

        /// <summary>
        /// A recycled convertView has its icon, tick visibility, title, text size and title height
        /// all set again on every call, so nothing from the tile it showed before is left behind.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            // re-use an existing view, if one is available
            // otherwise create a new one
            if (view == null)
            {
                // With a null root, the layout parameters of the XML root are not applied.
                view = LayoutInflater.FromContext(mContext).Inflate(Resource.Layout.lv_category_item, null);
            }

            var ivIcon = view.FindViewById<ImageView>(Resource.Id.ivIcon);
            var ivSelected = view.FindViewById<ImageView>(Resource.Id.ivSelected);
            var tvTitle = view.FindViewById<TextView>(Resource.Id.tv_title);

            var item = ItemList[position];

            ivIcon.SetImageResource(item.ImageResId);
            ivSelected.Visibility = item.IsSelected ? ViewStates.Visible : ViewStates.Gone;
            tvTitle.Text = ElvaDexManager.GetTitle(item.Category, IsSubCategories);
            tvTitle.TextSize = IsSubCategories ? 10 : 14;
            // The 44 and 58 dp match the extra height CategoryFragment adds per row when it sizes
            // the grid.
            ResourceHelper.SetHeightByDP(tvTitle, IsSubCategories ? 44 : 58, true);

            return view;
        }
    }
}
