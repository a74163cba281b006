/*
 * Shows a dash in place of null, empty or whitespace-only text, for any bound value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// A missing text shows as a dash.
    /// </summary>
    public class StringEmptyToDashConverter : IValueConverter
    {
        /// <summary>
        /// Values that are not strings are tested by their ToString text; any other text is
        /// returned unchanged, spaces included.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => string.IsNullOrWhiteSpace(value?.ToString()) ? "-" : value.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
