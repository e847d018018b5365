/*
 * Holds app-wide settings as static members. Several of them are read from and written to
 * preferences through PrefManager on each access, while Member, ClientName, the excluded
 * sub-category string and the device coordinates live only in memory. Setters that change which
 * offers would be shown raise ShouldRefreshOffers: excluded sub-categories, distance unit, radius,
 * live location and the search coordinates. The excluded sub-categories travel as a
 * comma-separated string of enum integers, and the list and filter properties convert to and from
 * that string.
 */
using ClubWebApi;
using Enums;
using ElvaDex.Droid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvaDex
{
    public class AppSetting
    {
        /// <summary>
        /// The current member record, held in memory only; IsMemberExpired treats null as expired.
        /// </summary>
        public static CM_Members Member;
        public static string ClientName;

        /// <summary>
        /// Builds a fresh list on each read, so adding to the returned list changes nothing; assign
        /// a whole list to store it. A null or empty string gives an empty list, and a part that is
        /// not an integer makes int.Parse throw.
        /// </summary>
        public static List<CategoryType> ExcludedSubCategories
        {
            get
            {
                string sub = ExcludedSubCategoriesString;
                List<CategoryType> res = new List<CategoryType>();
                if (!string.IsNullOrEmpty(sub))
                {
                    string[] subs = sub.Split(',');
                    if (subs != null)
                    {
                        foreach (var subg in subs)
                        {
                            res.Add((CategoryType)int.Parse(subg));
                        }
                    }
                }

                return res;
            }
            set
            {
                // Joins the integer values with commas, e.g. entries valued 4 and 9 give "4,9",
                // and an empty list gives "". The string setter then decides whether to refresh.
                string str = "";
                for (int i = 0; i < value.Count; i++)
                {
                    if (!string.IsNullOrEmpty(str))
                        str += ",";

                    str += ((int)value[i]).ToString();
                }

                ExcludedSubCategoriesString = str;
            }
        }

        /// <summary>
        /// Kept in memory only, unlike the preference-backed settings below, so it starts null on
        /// each run.
        /// </summary>
        public static string _excludedSubCategoriesString;
        /// <summary>
        /// The refresh flag is skipped when the new list holds the same entries as the old one, in
        /// any order, so "1,2" to "2,1" does not refresh.
        /// </summary>
        public static string ExcludedSubCategoriesString
        {
            get
            {
                return _excludedSubCategoriesString;
            }
            set
            {
                bool shouldRefresh = true;

                // With no previous value any assignment counts as a change. Otherwise lists of
                // different length always refresh, and lists of the same length are compared by
                // how often each new entry occurs in both.
                if (!string.IsNullOrEmpty(ExcludedSubCategoriesString))
                {
                    string[] cats1 = ExcludedSubCategoriesString.Split(',');
                    string[] cats2 = value.Split(',');
                    if (cats1.Count() == cats2.Count())
                    {
                        bool isChanged = false;
                        if (cats2 != null)
                        {
                            foreach (var cat in cats2)
                            {
                                // Counting occurrences catches repeats: old "2,3,3" and new
                                // "2,2,3" have the same length but differ in the count of 2.
                                if (cats1.Count(x => x == cat) != cats2.Count(x => x == cat))
                                {
                                    isChanged = true;
                                    break;
                                }
                            }
                        }

                        if (!isChanged)
                        {
                            shouldRefresh = false;
                        }
                    }
                }

                if (shouldRefresh)
                {
                    ShouldRefreshOffers = true;
                }
                // Stored even when no refresh is raised, so the new order is kept.
                _excludedSubCategoriesString = value;
            }
        }

        /// <summary>
        /// Lists the sub-categories that are not excluded as comma-joined integers, in the order
        /// given by GetOrderIndex. For example, sub-categories valued 3, 5 and 7 with "5" excluded
        /// give "3,7", and excluding all of them gives "".
        /// </summary>
        public static string FilterSubCategoriesString
        {
            get
            {
                string str = "";

                List<CategoryType> SubCategories = Enum.GetValues(typeof(CategoryType))
                    .Cast<CategoryType>().ToList().Where(x=>ElvaDexManager.IsSubCategory(x)).OrderBy(x=>ElvaDexManager.GetOrderIndex(x, true)).ToList();
                // Read once before the loop, because each read of the property parses the string
                // again.
                List<CategoryType> ExcludedSubCategories = AppSetting.ExcludedSubCategories;

                for (int i = 0; i < SubCategories.Count; i++)
                {
                    if (!ExcludedSubCategories.Contains(SubCategories[i]))
                    {
                        if (!string.IsNullOrEmpty(str))
                            str += ",";

                        str += ((int)SubCategories[i]).ToString();
                    }
                }

                return str;
            }
        }

        /// <summary>
        /// Defaults to kilometres when nothing is stored; the enum is saved to preferences as its
        /// integer value.
        /// </summary>
        public static DistanceUnit DistanceUnit
        {
            get
            {
                return (DistanceUnit)PrefManager.ReadPrefInt(Constants.PREF_DISTANCE_UNIT, (int)DistanceUnit.Kilometers);
            }
            set
            {
                // Only a real change raises the refresh; saving the same unit again does not.
                if (value != DistanceUnit)
                {
                    ShouldRefreshOffers = true;
                }

                PrefManager.SavePrefInt(Constants.PREF_DISTANCE_UNIT, (int)value);
            }
        }

        public static int Radius
        {
            get
            {
                int radius = 0;
                radius = PrefManager.ReadPrefInt(Constants.PREF_RADIUS);
                // A 0 from preferences is treated as unset and replaced by the map default.
                if (radius == 0)
                {
                    radius = Constants.MAP_RADIUS_DEFAULT_VALUE;
                }

                return radius;
            }
            set
            {
                // Compares against the getter, so the default stands in for an unset radius:
                // saving the default when nothing is stored raises no refresh, while any other
                // value does.
                if (Radius != 0 && Radius != value)
                {
                    ShouldRefreshOffers = true;
                }

                PrefManager.SavePrefInt(Constants.PREF_RADIUS, value);
            }
        }

        public static string Email
        {
            get
            {
                return PrefManager.ReadPrefString(Constants.PREF_EMAIL);
            }
            set
            {
                PrefManager.SavePrefString(Constants.PREF_EMAIL, value);
            }
        }

        public static string Password
        {
            get
            {
                return PrefManager.ReadPrefString(Constants.PREF_PASSWORD);
            }
            set
            {
                PrefManager.SavePrefString(Constants.PREF_PASSWORD, value);
            }
        }

        public static bool LiveLocation
        {
            get
            {
                // Defaults to true, so the search coordinates follow the device until this is
                // turned off.
                return PrefManager.ReadPrefBoolean(Constants.PREF_LIVE_LOCATION, true);
            }
            set
            {
                if (LiveLocation != value)
                {
                    ShouldRefreshOffers = true;
                }

                PrefManager.SavePrefBoolean(Constants.PREF_LIVE_LOCATION, value);
            }
        }

        public static double? SearchLat
        {
            get
            {
                // In live mode the device coordinates are returned whatever is stored; otherwise
                // the stored text is parsed, and empty or unparsable text gives null.
                if (LiveLocation)
                {
                    return CurrentDeviceLat;
                }
                else
                {
                    string latStr = "";
                    latStr = PrefManager.ReadPrefString(Constants.PREF_SEARCH_LAT);
                    double lat;
                    if (double.TryParse(latStr, out lat))
                    {
                        return lat;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            set
            {
                // A null value is ignored, so the stored latitude can't be cleared through this
                // setter.
                if (!value.HasValue)
                {
                    return;
                }

                string latStr = "";
                latStr = PrefManager.ReadPrefString(Constants.PREF_SEARCH_LAT);
                // The new value is saved before the comparison. The refresh is raised only when an
                // earlier non-empty value differs in text form, so the first value ever saved
                // raises none. Saving still happens in live mode, though the getter then ignores
                // the stored value.
                PrefManager.SavePrefString(Constants.PREF_SEARCH_LAT, value.Value.ToString());

                if (!string.IsNullOrEmpty(latStr) && !latStr.Equals(value.ToString()))
                {
                    ShouldRefreshOffers = true;
                }
            }
        }

        public static double? SearchLng
        {
            get
            {
                if (LiveLocation)
                {
                    return CurrentDeviceLng;
                }
                else
                {
                    string lngStr = "";
                    lngStr = PrefManager.ReadPrefString(Constants.PREF_SEARCH_LNG);
                    double lng;
                    if (double.TryParse(lngStr, out lng))
                    {
                        return lng;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            set
            {
                // Works like the latitude setter: null is ignored, the first saved value raises no
                // refresh, and a changed value does.
                if (!value.HasValue)
                {
                    return;
                }

                string lngStr = "";
                lngStr = PrefManager.ReadPrefString(Constants.PREF_SEARCH_LNG);
                PrefManager.SavePrefString(Constants.PREF_SEARCH_LNG, value.Value.ToString());

                if (!string.IsNullOrEmpty(lngStr) && !lngStr.Equals(value.ToString()))
                {
                    ShouldRefreshOffers = true;
                }
            }
        }

        public static bool IsMemberExpired
        {
            get
            {
                // A missing member, or one without an expiry date, counts as expired; otherwise
                // the expiry must lie strictly after the current local time.
                if (Member == null)
                    return true;

                if (Member.ExpiryDate.HasValue && Member.ExpiryDate.Value > DateTime.Now)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Null until something assigns them; in live mode SearchLat and SearchLng return these
        /// directly, so they stay null until a location is known.
        /// </summary>
        public static double? CurrentDeviceLat = null;
        public static double? CurrentDeviceLng = null;

        /// <summary>
        /// Raised by the setters above when a change affects the offers; nothing in this class
        /// resets it.
        /// </summary>
        public static bool ShouldRefreshOffers = false;
    }
}
