/*
 * Renders a TransparentDatePicker without background, margins or padding, in the app's current
 * language, and builds its date dialog with the element's button texts and a header localized to
 * that language. OnElementChanged captures the element and a Locale from LanguageProvider's
 * two-letter language code. CreateDatePickerDialog stores the dialog and calls SetHeaderMonthDay,
 * which finds the platform header TextView and, through HeaderTextChanged, reformats it after each
 * date change. The element's Date is written from the dialog's date-set callback and from OnOk.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Ixrolia.CustomControls;
using Android.Graphics.Drawables;
using Android.Icu.Text;
using Android.Text;
using Java.Util;
using Ixrolia.Helper;
using Android.Content.Res;

namespace Ixrolia.Droid.Renderers
{
    public class TransparentDatePickerRenderer : DatePickerRenderer
    {
        /// <summary>
        /// Set only when the new element is a TransparentDatePicker and cleared when an old element
        /// detaches; the dialog handlers dereference it.
        /// </summary>
        protected TransparentDatePicker _element;
        /// <summary>
        /// Built once per attached element; the control's text locale and the header formatter both
        /// use it.
        /// </summary>
        Locale currentLocale;
        DatePickerDialog dialog;
        TextView headerTextView;
        /// <summary>
        /// Null until SetHeaderMonthDay gets that far; SetHeaderText does nothing while it is null.
        /// </summary>
        SimpleDateFormat monthDayFormatLocale;
        /// <summary>
        /// Flipped on every header text change so that only every other change triggers a reformat.
        /// </summary>
        bool headerChangeFlag = true;

        public TransparentDatePickerRenderer(Context context)
            : base(context)
        {
        }

        public TransparentDatePickerRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                _element = null;
            }
            if (e.NewElement is TransparentDatePicker view)
            {
                _element = view;
                // Only the two-letter language is kept, so any region part of the current culture
                // is dropped.
                currentLocale = new Locale(LanguageProvider.GetCurrentCultureInfo().TwoLetterISOLanguageName);
            }
            if (Control != null && Element is TransparentDatePicker element)
            {
                try
                {
                    Control.Background = null;
                    // The same margin-free parameters go to both the renderer and the native
                    // control, so neither adds space.
                    var lp = new MarginLayoutParams(Control.LayoutParameters);
                    lp.SetMargins(0, 0, 0, 0);
                    LayoutParameters = lp;
                    Control.LayoutParameters = lp;
                    Control.SetPadding(0, 0, 0, 0);

                    // A disabled picker has its text set to the element's TextColor.
                    if (!element.IsEnabled)
                    {
                        Control.SetTextColor(element.TextColor.ToAndroid());
                    }

                    Control.TextLocale = currentLocale;
                    

                    var myConfig = new global::Android.Content.Res.Configuration();
                    myConfig.SetLocale(currentLocale);

                    // Set the current locale on the JVM so that any time Android
                    // code calls Locale.getDefault(), the proper value is used
                    global::Java.Util.Locale.SetDefault(global::Java.Util.Locale.Category.Format, currentLocale);

                    // Set the locale for Android contexts. Needed for some parts of Android
                    Resources?.Configuration?.SetLocale(currentLocale);
                }
                catch (System.Exception ex)
                {
                    // Exceptions from layout or locale setup are written to the console and
                    // swallowed, so the picker still renders.
                    System.Console.WriteLine(ex);

                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Element != null)
            {
                // Only a change to disabled recolors the text; nothing here changes the color on
                // re-enable.
                if (e.PropertyName.Equals("IsEnabled"))
                {
                    if (!Element.IsEnabled)
                    {
                        ((TextView)Control)?.SetTextColor(Element.TextColor.ToAndroid());
                    }
                }
            }
            base.OnElementPropertyChanged(sender, e);


        }

        /// <summary>
        /// The dialog is kept in a field so the header helpers can reach its DatePicker; the month
        /// arrives zero-based, as the Android dialog expects.
        /// </summary>
        protected override DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
        {
            dialog = new DatePickerDialog(Context, (o, e) =>
            {
                // Writes the chosen date and clears IsFocused through the renderer-side key, so
                // the element sees itself unfocused.
                _element.Date = e.Date;

                ((IElementController)_element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);

            }, year, month, day);

            // Button texts come from the element; OnOk writes the picker's date and unfocuses,
            // OnCancel only unfocuses.
            dialog.SetButton((int)DialogButtonType.Positive, _element?.OkButtonText, OnOk);
            dialog.SetButton((int)DialogButtonType.Negative, _element?.CancelButtonText, OnCancel);

            // Must follow the dialog's creation because SetHeaderMonthDay reads dialog.DatePicker.
            SetHeaderMonthDay(currentLocale);

            return dialog;
        }

        /// <summary>
        /// Sets localized Month and Day to DatePickerDialog Header
        /// </summary>
        /// <param name="locale">Target locale</param>
        private void SetHeaderMonthDay(Locale locale)
        {
            try
            {
                // Unhooks the previous dialog's header view so a recreated dialog leaves no stale
                // handler.
                if (headerTextView != null)
                {
                    headerTextView.TextChanged -= HeaderTextChanged;
                }
                // Looks up the platform's own header id; if no view is found, headerTextView is
                // null and the next call throws into the catch below.
                int resid = Resources.GetIdentifier("date_picker_header_date", "id", "android");
                headerTextView = dialog.DatePicker.FindViewById<TextView>(resid);

                // Best pattern for weekday, abbreviated month and day in this locale, so the field
                // order follows the language.
                string datePattern = Android.Text.Format.DateFormat.GetBestDateTimePattern(locale, "EMMMd");
                monthDayFormatLocale = new SimpleDateFormat(datePattern, locale);
                headerTextView.SetTextColor(Android.Graphics.Color.White);
                headerTextView.TextChanged += HeaderTextChanged;
                SetHeaderText();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);

            }

        }

        void HeaderTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Writing the header in SetHeaderText raises TextChanged again, so updates come in
            // pairs. Trace: SetHeaderMonthDay's own write flips the flag from true to false and
            // returns; the platform's next change flips it to true and reformats; that write flips
            // it to false and returns.
            headerChangeFlag = !headerChangeFlag;
            if (!headerChangeFlag)
            {   // To avoid recursively calling
                return;
            }
            SetHeaderText();
        }

        /// <summary>
        /// Sets the localized selected date to DatePickerDialog Header
        /// </summary>
        private void SetHeaderText()
        {
            if (dialog is null || headerTextView is null || monthDayFormatLocale is null) return;
            // Java Date takes milliseconds since the Unix epoch, so the picker's DateTime is
            // converted to UTC and measured from 1970-01-01.
            var formattedDate = monthDayFormatLocale.Format(new Java.Util.Date((long)dialog.DatePicker.DateTime.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds));
            headerTextView.Text = formattedDate;
        }

        void OnOk(object sender, DialogClickEventArgs e)
        {
            // Reads the date straight from the dialog's picker rather than from event arguments.
            _element.Date = ((DatePickerDialog)sender).DatePicker.DateTime;
            _element.Unfocus();
        }

        void OnCancel(object sender, DialogClickEventArgs e)
        {
            _element.Unfocus();
        }
    }
}
