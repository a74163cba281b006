/*
 * Formats a DateTime for display in the app's current language rather than the binding's culture,
 * picking a fixed pattern from the DateFormatType parameter.
 */
using System;
using System.Globalization;
using Ixrolia.CustomControls;
using Ixrolia.Helper;
using Xamarin.Forms;

namespace Ixrolia.Converters
{
    /// <summary>
    /// A date in the app's language, in the DateFormatType given as parameter (the day's number
    /// date without one); no date gives empty text.
    /// </summary>
    public class DateConverter : IValueConverter
    {
        /// <summary>
        /// The culture argument is ignored in favour of LanguageProvider's culture, so direct calls
        /// may leave it out.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture = null)
        {
            // Null or any value that is not a DateTime gives empty text instead of throwing.
            if (!(value is DateTime date))
                return string.Empty;

            // A missing parameter, or one that is not a DateFormatType such as a string, falls
            // back to the day's number date.
            var format = parameter is DateFormatType type ? type : DateFormatType.DateNumber;
            var cultureInfo = LanguageProvider.GetCurrentCultureInfo();

            // Month names and the casing of LongMonthUpperCase follow the current culture; the dot
            // and colon separators stay fixed.
            return format switch
            {
                DateFormatType.CommaTime => date.ToString("dd MMMM yyyy, HH:mm", cultureInfo),
                DateFormatType.Day => date.ToString("dd", cultureInfo),
                DateFormatType.LongMonth => date.ToString("MMMM yyyy", cultureInfo),
                DateFormatType.LongMonthUpperCase => date.ToString("MMMM yyyy", cultureInfo).ToUpper(cultureInfo),
                DateFormatType.LongTime => date.ToString("dd MMMM yyyy HH:mm", cultureInfo),
                DateFormatType.OnlyTime => date.ToString("HH:mm", cultureInfo),
                DateFormatType.ShortMonth => date.ToString("MMM", cultureInfo),
                DateFormatType.Time => date.ToString("dd.MM.yyyy HH:mm", cultureInfo),
                DateFormatType.Year => date.ToString("yyyy", cultureInfo),
                _ => date.ToString("dd.MM.yyyy", cultureInfo)
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
