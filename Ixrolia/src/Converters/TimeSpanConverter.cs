using System;
using System.Globalization;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// The time between now and a date, in its largest whole unit: "3 Day" until a survey ends,
    /// "5 Hour", "20 Minute".
    /// </summary>
    public class TimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime date))
                return string.Empty;

            var span = (date - DateTime.Now).Duration();
            return span.TotalDays >= 1 ? $"{(int)span.TotalDays} {AppResources.Day}"
                : span.TotalHours >= 1 ? $"{(int)span.TotalHours} {AppResources.Hour}"
                : $"{Math.Max(1, (int)span.TotalMinutes)} {AppResources.Minute}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
