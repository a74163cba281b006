using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    public enum MoneyColorType
    {
        MinusAndPlus,
        MinusAndPlusReverse,
        OnlyMinus,
        OnlyPlusReverse
    }

    /// <summary>
    /// The colour of an amount: MinusAndPlus shows a minus as an error and a plus as a success
    /// (Reverse the other way round), OnlyMinus colours only a minus, OnlyPlusReverse only a minus
    /// as a success; the parameter "Pending" gives the warning colour.
    /// </summary>
    public class MoneyColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter as string == "Pending")
                return IxroliaColors.WarningColor;

            var amount = value == null ? 0 : System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            var type = parameter is MoneyColorType colorType ? colorType : MoneyColorType.MinusAndPlus;

            return type switch
            {
                MoneyColorType.MinusAndPlus => amount < 0 ? IxroliaColors.ErrorColor : amount > 0 ? IxroliaColors.SuccessColor : IxroliaColors.DefaultTextColor,
                MoneyColorType.MinusAndPlusReverse => amount > 0 ? IxroliaColors.ErrorColor : amount < 0 ? IxroliaColors.SuccessColor : IxroliaColors.DefaultTextColor,
                MoneyColorType.OnlyMinus => amount < 0 ? IxroliaColors.ErrorColor : IxroliaColors.DefaultTextColor,
                _ => amount < 0 ? IxroliaColors.SuccessColor : IxroliaColors.DefaultTextColor
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
