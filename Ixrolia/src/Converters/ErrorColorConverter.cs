using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// A true flag (e.g. an expired due date) in the error colour, else the default text colour.
    /// </summary>
    public class ErrorColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is bool isError && isError ? IxroliaColors.ErrorColor : IxroliaColors.DefaultTextColor;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
