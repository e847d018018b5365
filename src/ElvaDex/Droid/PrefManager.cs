/*
 * Static helpers that read and write typed values in the app's default SharedPreferences. Each
 * type has a Context overload that does the work and shorter overloads that pass
 * Application.Context and a default value, so every call targets the same preferences store.
 * Writes go through an editor and Apply.
 */
using Android.App;
using Android.Content;
using Android.Preferences;

namespace ElvaDex.Droid
{
	public class PrefManager
	{
		/// <summary>
		/// Apply writes to disk in the background, but the in-memory preferences are updated at
		/// once, so a read straight after a save returns the new value.
		/// </summary>
		public static void SavePrefString(Context context, string key, string val)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			var editor = pref.Edit();
			editor.PutString(key, val);
			editor.Apply();
		}

		/// <summary>
		/// The overloads without a Context use Application.Context, so they can be called from
		/// places that have no activity at hand.
		/// </summary>
		public static void SavePrefString(string key, string val)
		{
			SavePrefString(Application.Context, key, val);
		}

		public static void SavePrefBoolean(Context context, string key, bool val)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			var editor = pref.Edit();
			editor.PutBoolean(key, val);
			editor.Apply();
		}

		public static void SavePrefBoolean(string key, bool val)
		{
			SavePrefBoolean(Application.Context, key, val);
		}

		public static void SavePrefInt(Context context, string key, int val)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			var editor = pref.Edit();
			editor.PutInt(key, val);
			editor.Apply();
		}

		public static void SavePrefInt(string key, int val)
		{
			SavePrefInt(Application.Context, key, val);
		}

		/// <summary>
		/// This reads the current value (0 if the key is unset), adds incValue, saves the sum and
		/// returns it; for an unset key and incValue 3 it stores and returns 3. The read and the
		/// write are separate steps, so two threads incrementing the same key at once can lose an
		/// update.
		/// </summary>
		public static int IncreasePrefInt(string key, int incValue)
		{
			int value = ReadPrefInt(key) + incValue;
			SavePrefInt(key, value);
			return value;
		}

		public static int IncreasePrefInt(string key)
		{
			return IncreasePrefInt(key, 1);
		}

		public static void SavePrefLong(Context context, string key, long val)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			var editor = pref.Edit();
			editor.PutLong(key, val);
			editor.Apply();
		}

		public static void SavePrefLong(string key, long val)
		{
			SavePrefLong(Application.Context, key, val);
		}

		public static void SavePrefFloat(Context context, string key, float val)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			var editor = pref.Edit();
			editor.PutFloat(key, val);
			editor.Apply();
		}

		public static void SavePrefFloat(string key, float val)
		{
			SavePrefFloat(Application.Context, key, val);
		}

		/// <summary>
		/// The defaults used by the shorter overloads are "" for strings, false for booleans, 0 for
		/// int and long, and 0f for float. SharedPreferences getters fail if a key was saved with a
		/// different type, so each key must be read with the same type it was written with.
		/// </summary>
		public static string ReadPrefString(Context context, string key, string defValue)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			return pref.GetString(key, defValue);
		}

		public static string ReadPrefString(Context context, string key)
		{
			return ReadPrefString(context, key, "");
		}

		public static string ReadPrefString(string key)
		{
			return ReadPrefString(Application.Context, key, "");
		}

		public static string ReadPrefString(string key, string defValue)
		{
			return ReadPrefString(Application.Context, key, defValue);
		}

		public static bool ReadPrefBoolean(Context context, string key, bool defValue)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			return pref.GetBoolean(key, defValue);
		}

		public static bool ReadPrefBoolean(Context context, string key)
		{
			return ReadPrefBoolean(context, key, false);
		}

		public static bool ReadPrefBoolean(string key)
		{
			return ReadPrefBoolean(Application.Context, key, false);
		}

		public static bool ReadPrefBoolean(string key, bool defValue)
		{
			return ReadPrefBoolean(Application.Context, key, defValue);
		}

		public static int ReadPrefInt(Context context, string key, int defValue)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			return pref.GetInt(key, defValue);
		}

		public static int ReadPrefInt(Context context, string key)
		{
			return ReadPrefInt(context, key, 0);
		}

		public static int ReadPrefInt(string key)
		{
			return ReadPrefInt(Application.Context, key, 0);
		}

		public static int ReadPrefInt(string key, int defValue)
		{
			return ReadPrefInt(Application.Context, key, defValue);
		}

		public static long ReadPrefLong(Context context, string key, long defValue)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			return pref.GetLong(key, defValue);
		}

		public static long ReadPrefLong(Context context, string key)
		{
			return ReadPrefLong(context, key, 0);
		}

		public static long ReadPrefLong(string key)
		{
			return ReadPrefLong(Application.Context, key, 0);
		}

		public static long ReadPrefLong(string key, long defValue)
		{
			return ReadPrefLong(Application.Context, key, defValue);
		}

		public static float ReadPrefFloat(Context context, string key, float defValue)
		{
			var pref = PreferenceManager.GetDefaultSharedPreferences(context);
			return pref.GetFloat(key, defValue);
		}

		public static float ReadPrefFloat(Context context, string key)
		{
			return ReadPrefFloat(context, key, 0f);
		}

		public static float ReadPrefFloat(string key)
		{
			return ReadPrefFloat(Application.Context, key, 0f);
		}

		public static float ReadPrefFloat(string key, float defValue)
		{
			return ReadPrefFloat(Application.Context, key, defValue);
		}
	}
}
