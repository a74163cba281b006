/*
 * Renders TransparentTimePicker as a borderless, padding-free field that shows the time as 24-hour
 * "HH:mm" text. It applies a locale taken from LanguageProvider's current culture.
 * OnElementChanged stores the element and locale and strips the native styling. A change to Height
 * rewrites the text and disables keyboard input. Tapping opens a TimePickerDialogIntervals whose
 * OK button routes the click back to the dialog. The dialog's callback, UpdateDuration, then
 * writes the new time and text and unfocuses the element.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using Java.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Ixrolia.Helper;

using Color = Xamarin.Forms.Color;
#pragma warning disable CS0618
[assembly: ExportRenderer(typeof(Ixrolia.CustomControls.TransparentTimePicker), typeof(TransparentTimePickerRenderer))]
namespace Ixrolia.Droid.Renderers
{
    public class TransparentTimePickerRenderer : TimePickerRenderer
    {
        protected TransparentTimePicker _element;
        /// <summary>
        /// This is set only when the new element is a TransparentTimePicker, and it otherwise keeps
        /// its earlier value.
        /// </summary>
        Locale currentLocale;
        public TransparentTimePickerRenderer(Context context) : base(context) { }
        public TransparentTimePickerRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(Xamarin.Essentials.Platform.AppContext) { }
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                _element = null;
            }
            if (e.NewElement is TransparentTimePicker element)
            {
                _element = element;
                // Only the two-letter language is used. For example, a "de-DE" culture gives the
                // locale "de".
                currentLocale = new Java.Util.Locale(LanguageProvider.GetCurrentCultureInfo().TwoLetterISOLanguageName);

            }

            if (Control != null)
            {
                if (Element is TransparentTimePicker element1)
                {
                    try
                    {
                        // A null background removes the native field's underline and its default
                        // styling.
                        Control.Background = null;
                        var p = new ViewGroup.MarginLayoutParams
                        (Control.LayoutParameters);
                        p.SetMargins(0, 0, 0, 0);
                        // The same zero-margin parameters are given to both the renderer and the
                        // native control.
                        LayoutParameters = p;
                        Control.LayoutParameters = p;
                        Control.SetPadding(0, 0, 0, 0);
                        if (!element1.IsEnabled)
                        {
                            Control.SetTextColor(Element.TextColor.ToAndroid());
                        }
                        Control.TextLocale = currentLocale;
                        var configuration = new Android.Content.Res.Configuration();
                        configuration.SetLocale(currentLocale);
                        // Locale.SetDefault changes the default format and display locale for the
                        // whole process, not just this control.
                        Locale.SetDefault(Locale.Category.Format, currentLocale);
                        Locale.SetDefault(Locale.Category.Display, currentLocale);
                        Resources?.Configuration?.SetLocale(currentLocale);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to Height is used as the point to reapply the field text. Setting the input
            // type to Null stops a keyboard from opening on tap. The base renderer's text is then
            // replaced with the 24-hour format.
            if (e.PropertyName == nameof(Element.Height))
            {
                if (Control != null)
                {
                    if (Element != null)
                    {
                        Control.InputType = Android.Text.InputTypes.Null;
                        Control.Text = GetTimeString();
                    }
                }
            }
            try
            {
                if (Element != null && e.PropertyName == nameof(Element.IsEnabled))
                {

                    if (!Element.IsEnabled)
                    {
                        Control?.SetTextColor(Element.TextColor.ToAndroid());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            // The base handler runs after the custom handling above.
            base.OnElementPropertyChanged(sender, e);
        }

        protected override TimePickerDialog CreateTimePickerDialog(int hours, int minutes)
        {
            // The final argument requests the 24-hour view. UpdateDuration becomes the dialog's
            // time-set callback.
            var dialog = new TimePickerDialogIntervals(Context, UpdateDuration, hours, minutes, true);
            // The button texts come from the element, and they are null if no
            // TransparentTimePicker is attached.
            dialog.SetButton((int)DialogButtonType.Positive, _element?.OkButtonText, OnOk);
            dialog.SetButton((int)DialogButtonType.Negative, _element?.CancelButtonText, OnCancel);
            return dialog;
        }
        /// <summary>
        /// The picked time becomes Element.Time, and the field text is refreshed. For example, hour
        /// 9 and minute 5 produce "09:05".
        /// </summary>
        void UpdateDuration(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            Element.Time = new TimeSpan(e.HourOfDay, e.Minute, 0);
            Control.Text = GetTimeString();
            Element.Unfocus();
        }
        string GetTimeString()
        {
            // Only Hours and Minutes are formatted. Seconds and days are not shown.
            return Element.Time.Hours.ToString("00") + ":" + Element.Time.Minutes.ToString("00");
        }
        void OnOk(object sender, DialogClickEventArgs e)
        {
            // The button replaces the dialog's own handling, so the click is handed back to the
            // dialog, whose time-set callback (UpdateDuration) writes the time.
            if (sender is TimePickerDialog dialog)
            {
                dialog.OnClick(dialog, e.Which);
            }
            _element.Unfocus();
        }
        /// <summary>
        /// Cancel leaves Element.Time unchanged and only removes focus.
        /// </summary>
        void OnCancel(object sender, DialogClickEventArgs e)
        {
            _element.Unfocus();
        }
    }
}
