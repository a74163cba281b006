/*
 * Negates a bool both ways, so two-way bindings can hold an inverted flag.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    public class BoolToReverseConverter : IValueConverter
    {
        /// <summary>
        /// Null or a non-bool gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}
