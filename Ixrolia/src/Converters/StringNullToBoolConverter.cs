using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// True when there is a text to show.
    /// </summary>
    public class StringNullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => !string.IsNullOrEmpty(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
