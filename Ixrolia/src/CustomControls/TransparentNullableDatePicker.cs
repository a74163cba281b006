using System;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Date picker that may hold no date: NullableDate stays null until one is picked.
    /// </summary>
    public class TransparentNullableDatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty = BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(TransparentNullableDatePicker));

        public DateTime? NullableDate { get => (DateTime?)GetValue(NullableDateProperty); set => SetValue(NullableDateProperty, value); }
    }
}
