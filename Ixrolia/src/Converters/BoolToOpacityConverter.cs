using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// True gives a fully shown view, false a hidden one; the parameter true turns this round.
    /// </summary>
    public class BoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isShown = value is bool b && b;
            var reverse = parameter is bool p ? p : bool.TryParse(parameter?.ToString(), out var r) && r;
            return isShown != reverse ? 1.0 : 0.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
