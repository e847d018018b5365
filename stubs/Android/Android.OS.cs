// Stand-in of Android for this app: Android.OS, Android.Runtime, Android.Util, Android.Graphics, Android.Text, Android.Animation.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using AndroidStandIn;
using Java.Lang;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0 }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.OS
{
    /// <summary>Keys and values, as a fragment's arguments hold them.</summary>
    public class Bundle : Java.Lang.Object
    {
        readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
        public void PutString(string key, string value) => values[key] = value;
        public void PutInt(string key, int value) => values[key] = value;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
    }

    public enum BuildVersionCodes { Lollipop = 21, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This stub always reports P (28), where Android reports the running device's API
            /// level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public class CancellationSignal : Java.Lang.Object
    {
        /// <summary>
        /// In this stub this never becomes true, and there is no Cancel method; Android's signal
        /// turns true once Cancel is called.
        /// </summary>
        public bool IsCanceled { get; }
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path) { FileDescriptor = new Java.IO.FileDescriptor { FilePath = path }; }
        public Java.IO.FileDescriptor FileDescriptor { get; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// This stub fixes the density at 3; on Android it is the device's own density.
        /// </summary>
        public float Density = 3f;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static Color Argb(int a, int r, int g, int b) => new Color((a << 24) | (r << 16) | (g << 8) | b);
        public static Color White => new Color(-1);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Transparent => new Color(0);
        public static implicit operator int(Color c) => c.argb;
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
    }

    [Flags] public enum PaintFlags { UnderlineText = 8 }
    public enum TypefaceStyle { Normal = 0 }

    public class Typeface : Java.Lang.Object
    {
        /// <summary>
        /// This stub ignores the family name and style, where Android returns a typeface that
        /// matches them.
        /// </summary>
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface();
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1, TextVariationEmailAddress = 0x20, TextVariationPassword = 0x80
    }

    public interface ISpanned : ICharSequence { }
    public interface IInputFilter { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        /// <summary>
        /// This stub only stores the limit; Android's LengthFilter stops input from growing past
        /// Max.
        /// </summary>
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
    }

    public class SpannableStringBuilder : Java.Lang.Object, ISpanned
    {
        readonly StringBuilder sb;
        public SpannableStringBuilder(string text) { sb = new StringBuilder(text ?? ""); }
        public SpannableStringBuilder(ICharSequence text) : this(text?.ToString()) { }
        public int Length() => sb.Length;
        public char CharAt(int index) => sb[index];
        public SpannableStringBuilder Delete(int start, int end) { sb.Remove(start, end - start); return this; }
        public override string ToString() => sb.ToString();
    }

    public class TextChangedEventArgs : EventArgs { }

    /// <summary>Turns HTML into the plain text a TextView would show: tags dropped, breaks kept, entities decoded.</summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            var s = Regex.Replace(source ?? "", @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|h[1-6]|ul|ol)(\s[^>]*)?>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<li(\s[^>]*)?>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(div|tr|li)(\s[^>]*)?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = WebUtility.HtmlDecode(s).Replace('\u00a0', ' ');
            s = Regex.Replace(s, @" *\n *", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            return new SpannableStringBuilder(s.Trim());
        }
    }
}

namespace Android.Animation
{
    public class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationEnd;
        internal void RaiseEnd() => AnimationEnd?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Emits the first value at once, the last after the duration, then AnimationEnd, on the UI thread.</summary>
    public class ValueAnimator : Animator
    {
        object[] values;
        long duration = 300;
        bool running;

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };
        public object AnimatedValue { get; private set; }
        public ValueAnimator SetDuration(long ms) { duration = ms; return this; }
        public event EventHandler<AnimatorUpdateEventArgs> Update;

        /// <summary>
        /// This stub sends no frames in between, where Android interpolates values over the
        /// duration.
        /// </summary>
        public void Start()
        {
            running = true;
            Frame(values[0]);
            Device.Current.Loop.Post(() =>
            {
                if (!running) return;
                running = false;
                Frame(values[values.Length - 1]);
                RaiseEnd();
            }, duration);
        }

        void Frame(object v) { AnimatedValue = v; Update?.Invoke(this, new AnimatorUpdateEventArgs(this)); }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
    }
}

namespace Android
{
    /// <summary>The framework's own resource ids (android.R).</summary>
    public static class Resource
    {
        public static class Color
        {
            public const int HoloBlueBright = 0x0106001b;
            public const int HoloGreenLight = 0x0106001d;
            public const int HoloOrangeLight = 0x01060019;
            public const int HoloRedLight = 0x01060017;
        }
        public static class Id
        {
            public const int Content = 0x01020002;
        }
    }
}
