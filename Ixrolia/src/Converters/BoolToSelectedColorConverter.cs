using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// A selected item in the primary colour, another in the light text colour.
    /// </summary>
    public class BoolToSelectedColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is bool isSelected && isSelected ? IxroliaColors.PrimaryColor : IxroliaColors.LightTextColor;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
