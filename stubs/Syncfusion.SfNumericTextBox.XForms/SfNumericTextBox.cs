// Stand-in for Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox: holds the number (as decimal or double per ParserMode, capped at Maximum) and the display settings; draws nothing.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfNumericTextBox.XForms
{
    public enum Parsers
    {
        Double,
        Decimal
    }

    public class SfNumericTextBox : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(SfNumericTextBox), null, BindingMode.TwoWay, coerceValue: (b, v) => ((SfNumericTextBox)b).Parse(v));

        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfNumericTextBox), double.MaxValue);

        public static readonly BindableProperty ParserModeProperty = BindableProperty.Create(nameof(ParserMode), typeof(Parsers), typeof(SfNumericTextBox), Parsers.Double);

        public static readonly BindableProperty FormatStringProperty = BindableProperty.Create(nameof(FormatString), typeof(string), typeof(SfNumericTextBox), "n");

        public static readonly BindableProperty CultureProperty = BindableProperty.Create(nameof(Culture), typeof(CultureInfo), typeof(SfNumericTextBox), CultureInfo.CurrentCulture);

        public static readonly BindableProperty EnableGroupSeparatorProperty = BindableProperty.Create(nameof(EnableGroupSeparator), typeof(bool), typeof(SfNumericTextBox), false);

        public static readonly BindableProperty MaximumNumberDecimalDigitsProperty = BindableProperty.Create(nameof(MaximumNumberDecimalDigits), typeof(int), typeof(SfNumericTextBox), 2);

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfNumericTextBox), Color.Default);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfNumericTextBox), Color.Default);

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfNumericTextBox));

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfNumericTextBox), 14.0);

        /// <summary>
        /// Null when empty; a number or numeric text becomes a decimal (ParserMode Decimal) or a double, no greater than Maximum.
        /// </summary>
        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public Parsers ParserMode
        {
            get => (Parsers)GetValue(ParserModeProperty);
            set => SetValue(ParserModeProperty, value);
        }

        public string FormatString
        {
            get => (string)GetValue(FormatStringProperty);
            set => SetValue(FormatStringProperty, value);
        }

        public CultureInfo Culture
        {
            get => (CultureInfo)GetValue(CultureProperty);
            set => SetValue(CultureProperty, value);
        }

        public bool EnableGroupSeparator
        {
            get => (bool)GetValue(EnableGroupSeparatorProperty);
            set => SetValue(EnableGroupSeparatorProperty, value);
        }

        public int MaximumNumberDecimalDigits
        {
            get => (int)GetValue(MaximumNumberDecimalDigitsProperty);
            set => SetValue(MaximumNumberDecimalDigitsProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// Only Maximum caps the value here; Syncfusion's control also has a Minimum property that
        /// bounds it from below.
        /// </summary>
        object Parse(object value)
        {
            if (value == null || value is string empty && string.IsNullOrWhiteSpace(empty))
                return null;
            if (ParserMode == Parsers.Decimal)
            {
                var number = value is string text ? decimal.Parse(text, NumberStyles.Number, Culture) : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                return Maximum < (double)decimal.MaxValue && number > (decimal)Maximum ? (decimal)Maximum : number;
            }
            return Math.Min(value is string s ? double.Parse(s, NumberStyles.Number, Culture) : Convert.ToDouble(value, CultureInfo.InvariantCulture), Maximum);
        }
    }
}
