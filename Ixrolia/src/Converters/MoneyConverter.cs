using System;
using System.Globalization;
using Ixrolia.CustomControls;
using Ixrolia.Helper;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// An amount with two decimals in the app's language. The MoneyFormatType parameter picks the
    /// part (IntegerPart "1.250", FractionalPart "50": the caller puts the separator between them)
    /// or the sign: MinusAndPlus signs both ways, OnlyPlus drops the minus and marks amounts above
    /// zero with a plus; the Reverse forms read the amount the other way round (a debt as a plus).
    /// </summary>
    public class MoneyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            var amount = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            var cultureInfo = LanguageProvider.GetCurrentCultureInfo();
            var format = parameter as MoneyFormatType?;

            if (format == MoneyFormatType.MinusAndPlusReverse || format == MoneyFormatType.OnlyPlusReverse)
                amount = -amount;

            var text = Math.Abs(amount).ToString("N2", cultureInfo);
            var separator = cultureInfo.NumberFormat.NumberDecimalSeparator;

            return format switch
            {
                MoneyFormatType.IntegerPart => text.Substring(0, text.LastIndexOf(separator, StringComparison.Ordinal)),
                MoneyFormatType.FractionalPart => text.Substring(text.LastIndexOf(separator, StringComparison.Ordinal) + separator.Length),
                MoneyFormatType.MinusAndPlus or MoneyFormatType.MinusAndPlusReverse => (amount > 0 ? "+" : amount < 0 ? "-" : string.Empty) + text,
                MoneyFormatType.OnlyPlus or MoneyFormatType.OnlyPlusReverse => (amount > 0 ? "+" : string.Empty) + text,
                _ => (amount < 0 ? "-" : string.Empty) + text
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
