using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// A full name's initials, the first and the last name's: "Ayse Nur Demir" gives "AD".
    /// </summary>
    public class ShortNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var names = (value as string ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
                return string.Empty;

            var initials = names.Length == 1 ? names[0].Substring(0, 1) : names[0].Substring(0, 1) + names.Last().Substring(0, 1);
            return initials.ToUpper(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
