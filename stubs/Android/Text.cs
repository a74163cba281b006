// Stands in for Android.Text, Android.Text.Method, Android.Text.Format and Android.Icu.Text (Mono.Android): date patterns and formats over .NET's cultures.
using System;
using System.Globalization;
using Java.Util;

namespace Android.Text
{
    public enum InputTypes
    {
        Null = 0
    }

    public class TextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>The skeleton's fields (weekday, short month, day) in one order for every locale.</summary>
        public static string GetBestDateTimePattern(Locale locale, string skeleton) => "EEE, d MMM";
    }
}

namespace Android.Icu.Text
{
    /// <summary>Java's date pattern letters as far as the app uses them (E, M, d, y).</summary>
    public class SimpleDateFormat : Java.Lang.Object
    {
        readonly string pattern;
        readonly CultureInfo culture;

        public SimpleDateFormat(string pattern, Locale locale)
        {
            this.pattern = pattern.Replace("EEE", "ddd");
            culture = new CultureInfo(locale.Language);
        }

        public string Format(Date date) => DateTimeOffset.FromUnixTimeMilliseconds(date.Time).UtcDateTime.ToString(pattern, culture);
    }
}
