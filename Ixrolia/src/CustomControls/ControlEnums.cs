/*
 * Option sets read by the custom controls, e.g. how an SVG is fitted, the kind of a toast, a
 * gradient's direction, and date and money formats.
 */
namespace Ixrolia.CustomControls
{
    public enum FitType
    {
        Horizontal,
        HorizontalFill,
        /// <summary>
        /// The fit the country flag and the InfoTemplate icon use with their fixed SvgHeight and
        /// SvgWidth.
        /// </summary>
        Vertical,
        CustomSize
    }

    public enum ToastType
    {
        Information,
        Success,
        Warning,
        /// <summary>
        /// The kind BaseViewModel.ControlServiceResult uses to show a failed call's message.
        /// </summary>
        Error
    }

    public enum GradientDirectionType
    {
        LeftCenterToRightCenter,
        TopCenterToBottomCenter,
        LeftTopToRightBottom,
        LeftBottomToRightTop,
        CenterToRightBottom
    }

    public enum RepeaterSelectionMode
    {
        Single,
        Multiple
    }

    public enum RadioType
    {
        Checkbox,
        Radio
    }
}

namespace Ixrolia.CustomControls
{
    public enum DateFormatType
    {
        CommaTime,
        DateNumber,
        Day,
        LongMonth,
        LongMonthUpperCase,
        LongTime,
        OnlyTime,
        ShortMonth,
        Time,
        Year
    }

    public enum MoneyFormatType
    {
        FractionalPart,
        IntegerPart,
        MinusAndPlus,
        MinusAndPlusReverse,
        OnlyPlus,
        OnlyPlusReverse
    }
}
