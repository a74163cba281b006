/*
 * Renders a TransparentNullableDatePicker whose text follows its NullableDate instead of the
 * DatePicker's Date. With no date the text is blank in black; otherwise it is the date in the
 * element's Format with the invariant culture. _nullableDate mirrors the element's value and is
 * updated on attachment, on NullableDate changes and from the dialog's callback; UpdateText then
 * writes the text and keeps Date in step.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Ixrolia.CustomControls;
using System.Globalization;

namespace Ixrolia.Droid.Renderers
{
    public class TransparentNullableDatePickerRenderer : DatePickerRenderer
    {
        TransparentNullableDatePicker _element;
        /// <summary>
        /// Copy of the element's NullableDate that UpdateText reads instead of the element.
        /// </summary>
        DateTime? _nullableDate;

        public TransparentNullableDatePickerRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is TransparentNullableDatePicker element)
            {
                _element = element;
                _nullableDate = element.NullableDate;

                if (Control != null)
                {
                    Control.Background = null;
                    Control.SetPadding(0, 0, 0, 0);
                }

                UpdateText();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == TransparentNullableDatePicker.NullableDateProperty.PropertyName)
            {
                _nullableDate = _element.NullableDate;
                UpdateText();
            }
        }

        protected override DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
        {
            // With no date chosen the dialog opens on the values the base passes in. That month is
            // zero-based, so it is raised by one for DateTime and lowered again for the dialog: 0
            // becomes 1 and then 0.
            DateTime date = _nullableDate ?? new DateTime(year, month + 1, day);

            var dialog = new DatePickerDialog(Context, (sender, args) =>
            {
                // The callback's month is also zero-based, hence the added one.
                _nullableDate = new DateTime(args.Year, args.Month + 1, args.DayOfMonth);
                // Setting NullableDate also fires OnElementPropertyChanged, which re-reads it and
                // updates the text before the direct call below repeats that.
                _element.NullableDate = _nullableDate.Value;
                UpdateText();

            }, date.Year, date.Month - 1, date.Day);


            return dialog;
        }

        void UpdateText()
        {
            if (Control == null || _element == null)
                return;

            if (_nullableDate.HasValue)
            {
                // The invariant culture keeps the formatted text the same whatever the device
                // language.
                Control.Text = _nullableDate.Value.ToString(_element.Format, CultureInfo.InvariantCulture);
                Control.SetTextColor(_element.TextColor.ToAndroid());
                // Date is written only when it differs, which avoids a redundant property change.
                if (_element.Date != _nullableDate.Value)
                    _element.Date = _nullableDate.Value;
            }
            else
            {
                Control.Text = string.Empty;
                // The empty state always uses black rather than the element's TextColor.
                Control.SetTextColor(Android.Graphics.Color.Black);
            }
        }
    }
}
