using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// True for a number other than 0; the parameter "reverse" turns it round.
    /// </summary>
    public class DefaultDoubleToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var hasValue = value != null && System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != default;
            return parameter as string == "reverse" ? !hasValue : hasValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
