using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;

namespace ElvaDex
{
    public static class StringHelper
	{
		/// <summary>
		/// Returns defaultValue for null or non-numeric text, e.g. "abc".ToInt(5) gives 5.
		/// </summary>
		public static int ToInt(this string source, int defaultValue = 0)
		{
			int i = defaultValue;

			if (!int.TryParse(source, out i))
				i = defaultValue;

			return i;
		}

		/// <summary>
		/// Parses as float then widens, so precision is float's; failure gives 0.
		/// </summary>
		public static double ToFloat(this string source)
		{
			float i = 0f;

			float.TryParse(source, out i);

			return i;
		}

		public static double ToDouble(this string source)
		{
			double i = 0;

			double.TryParse(source, out i);

			return i;
		}

		/// <summary>
		/// True if any space-separated word appears in source, ignoring case; an empty word from a
		/// double space always matches.
		/// </summary>
		public static bool Search(this string source, string searchText)
		{
			string[] words = searchText.Split(' ');
			if (words != null)
			{
				foreach (var word in words)
				{
					if (source.ToLower().Contains(word.Trim().ToLower()))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// "hELLO" gives "Hello"; null and empty come back unchanged.
		/// </summary>
		public static string ToNormalCase(this string source)
		{
			if (string.IsNullOrEmpty(source))
				return source;
			return source.Substring(0, 1).ToUpper() + source.ToLower().Substring(1, source.Length - 1);
		}

	}
}
