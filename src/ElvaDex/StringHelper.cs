using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace ElvaDex
{
    public static class StringHelper
	{
		/// <summary>
		/// Returns defaultValue for null or non-numeric text, e.g. "abc".ToInt(5) gives 5.
		/// </summary>
		public static int ToInt(this string source, int defaultValue = 0)
		{
			int result = defaultValue;

			if (!int.TryParse(source, out result))
				result = defaultValue;

			return result;
		}

		/// <summary>
		/// Parses as float then widens, so precision is float's; failure gives 0.
		/// </summary>
		public static double ToFloat(this string source)
		{
			float result = 0f;

			float.TryParse(source, out result);

			return result;
		}

		public static double ToDouble(this string source)
		{
			double result = 0;

			double.TryParse(source, out result);

			return result;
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

		/// <summary>
		/// Cuts text to maxLength characters; null gives "". For HTML only the shown text counts:
		/// tags are kept whole and count nothing, an entity such as "&amp;amp;" counts as one, and
		/// tags right after the cut (e.g. closing ones) are kept. "&lt;b&gt;Hello&lt;/b&gt; you" cut to 4
		/// gives "&lt;b&gt;Hell".
		/// </summary>
		public static string GetTruncatedString(this string text, int maxLength, bool isHtml)
		{
			if (text == null)
				return "";

			if (!isHtml)
				return text.Length > maxLength ? text.Substring(0, maxLength) : text;

			int count = 0;
			int i = 0;
			while (i < text.Length)
			{
				int tagEnd = text[i] == '<' ? text.IndexOf('>', i) : -1;
				if (tagEnd >= 0)
				{
					i = tagEnd + 1;
					continue;
				}

				if (count == maxLength)
					break;

				int entityEnd = text[i] == '&' ? text.IndexOf(';', i) : -1;
				i = (entityEnd > i && entityEnd - i <= 10) ? entityEnd + 1 : i + 1;
				count++;
			}

			return text.Substring(0, i);
		}

		/// <summary>
		/// The text an HTML string shows: tags removed, entities decoded; null gives "".
		/// </summary>
		public static string ToPlainText(this string html)
		{
			if (html == null)
				return "";

			return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
		}

	}
}
