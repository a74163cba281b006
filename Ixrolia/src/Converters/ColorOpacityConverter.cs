using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// The colour with its alpha multiplied by the parameter, e.g. 0.1 gives a faint tint of it.
    /// </summary>
    public class ColorOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is Color color ? color.MultiplyAlpha(double.Parse(parameter?.ToString() ?? "1", CultureInfo.InvariantCulture)) : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
