/*
 * Extension methods used across the app. They check and clean strings (email, phone, URL, HTML,
 * GUID), open the dialer or mail client through the Xamarin.Essentials Launcher on the main
 * thread, and convert dp to pixels using App.DeviceDensity. They also trim the navigation stack,
 * search a view tree by StyleId, send DELETE requests with a body, and fill observable
 * collections. SendEmail reuses IsEmailAddress, and launcher and navigation failures are written
 * to the console rather than thrown.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MvvmHelpers;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Uri = System.Uri;

namespace Ixrolia.Utility
{
    public static class Extensions
    {
        const string emailRegex = @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*" + "@" + @"((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z";

        /// <summary>
        /// Rescales the image in place to the given height, keeps its aspect ratio and returns the
        /// same instance.
        /// </summary>
        public static ImageDto CalculateDimensionsBasedOnHeight(this ImageDto image, double height)
        {
            // A width or height under 1 leaves the image untouched, which also avoids dividing by
            // zero below.
            if (image.Width < 1 || image.Height < 1) return image;
            // The ratio is taken before Height is overwritten. For 400x200 scaled to height 100,
            // the ratio is 2 and the new width is 200.
            var widthRatio = image.Width / image.Height;
            image.Height = height;
            image.Width = height * widthRatio;
            return image;
        }
        public static string ToLatinAlphabet(this string name)
        {
            // Each run of characters that are not ASCII letters, digits or whitespace becomes a
            // single underscore, so "Café-Bar" becomes "Caf_Bar".
            return Regex.Replace(name, @"[^0-9a-zA-Z\s]+", "_");
        }

        public static string ToName(this Enum enumValue)
        {
            var enumType = enumValue.GetType();
            // The member is looked up by its ToString name, and the first DescriptionAttribute's
            // text is returned if one is present; otherwise the name itself is returned.
            FieldInfo field = enumType.GetField(enumValue.ToString());
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

            return attributes.Length > 0
                ? attributes[0].Description
                : enumValue.ToString();
        }

        public static string? GetGuidFromPath(this String path)
        {
            // Finds the first GUID-shaped run anywhere in the path: 32 hex digits grouped
            // 8-4-4-4-12 with optional hyphens and optional braces or parentheses, ignoring case.
            // Any matched braces are kept in the returned text.
            var result = Regex.Match(path, @"[{(]?[0-9A-F]{8}[-]?([0-9A-F]{4}[-]?){3}[0-9A-F]{12}[)}]?", RegexOptions.IgnoreCase);

            return result.Success ? result.Value : null;
        }

        public static CustomNavigationPage RemoveLastPageByCount(this CustomNavigationPage navPage, int removeCount)
        {
            // The count is read before dispatching, so the indexes below refer to the stack as it
            // was when the method was called.
            var pageCount = navPage.Navigation.NavigationStack.Count;

            // The removals are queued on the UI thread, so the method returns before any page is
            // gone.
            Device.BeginInvokeOnMainThread(() =>
            {
                int i = 0;
                while (i < removeCount)
                {
                    try
                    {
                        // This walks downward from the page just below the top. With 5 pages and
                        // removeCount 2, it removes original index 3 and then index 2, which stays
                        // unchanged because only pages above it shift, leaving the top page in
                        // place. An out-of-range index is caught and logged for that step only.
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[pageCount - 2 - i]);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }

                    i++;
                }
            });
            return navPage;
        }

        public static bool IsEmailAddress(this string value)
        {
            bool isValid;
            // The match is limited to 250 ms; a longer match raises RegexMatchTimeoutException to
            // the caller.
            isValid = Regex.IsMatch(value, emailRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            return isValid;
        }

        public static string ClearPhoneNumber(this string value)
        {
            // Keeps digits only, so "(555) 123-45" becomes "55512345"; null or empty gives an
            // empty string.
            return string.IsNullOrEmpty(value) ? string.Empty : Regex.Replace(value, @"[^\d]", "");
        }

        public static string ClearHtml(this string html)
        {
            // Only newlines, carriage returns, tabs and backslashes are removed; spaces and markup
            // stay.
            return string.IsNullOrEmpty(html) ? string.Empty
                : html.Replace("\n", "")
                    .Replace("\r", "")
                    .Replace("\t", "")
                    .Replace("\\", "");
        }

        public static void CallNumber(this string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var tmpNumber = value;

                // A number that starts with neither 0 nor + gets a leading 0. For example, "555
                // 1234" becomes "0555 1234", and after the space removal below the URI is
                // "tel:05551234".
                if (!tmpNumber.StartsWith("0") && !tmpNumber.StartsWith("+"))
                    tmpNumber = "0" + tmpNumber;

                // The task is not awaited, so the caller returns before the dialer opens, and
                // launch errors are only logged.
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    try
                    {
                        await Launcher.OpenAsync(new Uri("tel:" + tmpNumber.Replace(" ", "")));
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                });
            }
            else
            {
                DialogManager.ShowToast(AppResources.InvalidPhoneNumber, TimeSpan.FromSeconds(3), ToastType.Information);
            }
        }


        public static void SendEmail(this string value)
        {
            // The empty check runs first, so IsEmailAddress never receives null here.
            if (!string.IsNullOrEmpty(value) && IsEmailAddress(value))
            {
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    try
                    {
                        await Launcher.OpenAsync(new Uri("mailto:" + value.Replace(" ", "")));
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        // A launch failure shows the same invalid-format toast as an address that
                        // fails validation.
                        DialogManager.ShowToast(AppResources.InvalidEmailFormat, TimeSpan.FromSeconds(2), ToastType.Information);
                    }
                });
            }
            else
                DialogManager.ShowToast(AppResources.InvalidEmailFormat, TimeSpan.FromSeconds(2), ToastType.Information);
        }

        /// <summary>
        /// The view itself is never compared. For layouts, the direct children are checked first;
        /// if none matches, each child is searched recursively in order and the first non-null
        /// result is returned. Views that are not layouts yield null.
        /// </summary>
        public static View FindByStyleId(this View view, string styleId)
        {
            var type = view.GetType();

            if (type.IsSubclassOf(typeof(Layout<View>)) || type.IsAssignableFrom(typeof(Layout<View>)))
            {
                var layout = (Layout<View>)view;
                return layout.Children.Any(c => c.StyleId == styleId) ? layout.Children.FirstOrDefault(c => c.StyleId == styleId)
                        : layout.Children.Select(item => item.FindByStyleId(styleId))
                            .FirstOrDefault(searchedItem => searchedItem != null);
            }
            return null;
        }
        public static bool IsValidURI(this string uri)
        {
            if (string.IsNullOrEmpty(uri) || !Uri.IsWellFormedUriString(uri, UriKind.Absolute) || !Uri.TryCreate(uri, UriKind.Absolute, out var uriResult)) return false;

            return uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps;
        }

        public static bool IsNullOrEmptyGuid(this string guid)
        {
            // Only the default hyphenated text of Guid.Empty counts as empty; a braced form of it
            // does not.
            return string.IsNullOrEmpty(guid) || guid == Guid.Empty.ToString();
        }

        public static string ClearUrl(this string url)
        {
            if (string.IsNullOrEmpty(url)) return string.Empty;

            if (url.Contains(@"\")) url = url.Replace('\\', '/');
            if (!url.Contains("http")) url = "http://" + url;

            return url;
        }

        public static bool HasImageFileExtension(this string url)
        {
            if (string.IsNullOrEmpty(url)) return false;

            // Ordinal comparison is case-sensitive, so "photo.JPG" returns false, and so does a
            // URL followed by a query string.
            return url.EndsWith(".jpeg", StringComparison.Ordinal)
                   || url.EndsWith(".jpg", StringComparison.Ordinal)
                   || url.EndsWith(".png", StringComparison.Ordinal);
        }

        public static Task<HttpResponseMessage> DeleteAsync(this HttpClient httpClient, string requestUri, HttpContent content)
        {
            // Builds a DELETE request that carries a body and sends it through SendAsync; a
            // relative URI is resolved against the client's BaseAddress.
            var httpRequestMessage = new HttpRequestMessage
            {
                Content = content,
                Method = HttpMethod.Delete,
                RequestUri = new Uri(requestUri, UriKind.RelativeOrAbsolute)
            };

            return httpClient.SendAsync(httpRequestMessage);
        }

        public static string ToLongMonth(this DateTime datetime)
        {
            // Day, full month name and four-digit year, formatted in the app's current culture.
            return datetime.ToString("dd MMMM yyyy", LanguageProvider.GetCurrentCultureInfo());
        }

        public static double IntDpToPixel(this int val)
        {
            // Multiplies dp by device density; at density 2.0, 10 dp gives 20.0. The float
            // variants below cast after multiplying.
            return val * App.DeviceDensity;
        }
        public static double DoubleDpToPixel(this double val)
        {
            return val * App.DeviceDensity;
        }

        public static float DoubleDpToPixelOnFloat(this double val)
        {
            return (float)(val * App.DeviceDensity);
        }
        public static float IntDpToPixelOnFloat(this int val)
        {
            return (float)(val * App.DeviceDensity);
        }

        public static void ToGroupedListAndClear<Tentity, TOrderKey, TGroupKey>(this IEnumerable<Tentity> inputList,
            ObservableRangeCollection<Grouping<string, Tentity>> destinationList,
            Func<Tentity, TOrderKey> orderExp,
            Func<Tentity, TGroupKey> groupExp, bool isOrderByDesc = false)
        {
            if (inputList == null || destinationList == null)
                return;

            // The old groups are snapshotted before the new ones are added, so the removal below
            // deletes exactly those groups.
            var prevList = destinationList.ToList();

            // Items are sorted, then grouped, and GroupBy keeps the order in which groups first
            // appear, so the groups follow the sort order. Group keys become strings through
            // ToString.
            var groupedList = isOrderByDesc ? inputList.OrderByDescending(orderExp).GroupBy(groupExp).Select(c => new Grouping<string, Tentity>(c.Key.ToString(), c))
                : inputList.OrderBy(orderExp).GroupBy(groupExp).Select(c => new Grouping<string, Tentity>(c.Key.ToString(), c));
            destinationList.AddRange(groupedList, NotifyCollectionChangedAction.Add);

            if (prevList.Any()) destinationList.RemoveRange(prevList, NotifyCollectionChangedAction.Remove);
        }
        public static void ToGroupedListAndClear<Tentity, TOrderKey, TThenKey, TGroupKey>(this IEnumerable<Tentity> inputList,
            ObservableRangeCollection<Grouping<string, Tentity>> destinationList,
            Func<Tentity, TOrderKey> orderExp,
            Func<Tentity, TThenKey> thenExp,
            Func<Tentity, TGroupKey> groupExp, bool isOrderByDesc = false)
        {
            if (inputList == null || destinationList == null)
                return;

            var prevList = destinationList.ToList();

            // The secondary ThenBy sort is always ascending, even when isOrderByDesc is true.
            var groupedList = isOrderByDesc ? inputList.OrderByDescending(orderExp).ThenBy(thenExp).GroupBy(groupExp).Select(c => new Grouping<string, Tentity>(c.Key.ToString(), c))
                : inputList.OrderBy(orderExp).ThenBy(thenExp).GroupBy(groupExp).Select(c => new Grouping<string, Tentity>(c.Key.ToString(), c));
            destinationList.AddRange(groupedList, NotifyCollectionChangedAction.Add);

            if (prevList.Any()) destinationList.RemoveRange(prevList, NotifyCollectionChangedAction.Remove);
        }

        /// <summary>
        /// For an ObservableRangeCollection, the instance AddRange method with an applicable
        /// signature takes precedence over this extension. Items are added one at a time, raising
        /// one change notification each, and exceptions are logged rather than thrown.
        /// </summary>
        public static void AddRange<T>(this System.Collections.ObjectModel.ObservableCollection<T> oc, IList<T> collection, bool forceClear = true)
        {
            try
            {
                if (forceClear && oc is not null && oc.Any()) oc?.Clear();
                // With forceClear set, a null or empty collection still leaves oc cleared.
                if (collection == null || !collection.Any()) return;

                foreach (var i in collection)
                {
                    oc?.Add(i);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
            }
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null)
            {
                return true;
            }

            // Collections answer from Count; any other sequence is checked with Any, which reads
            // at most one element.
            if (enumerable is ICollection<T> collection)
            {
                return collection.Count < 1;
            }

            /* If this is a list, use the Count property for efficiency. 
             * The Count property is O(1) while IEnumerable.Count() is O(N). */
            else
                return !enumerable.Any();
        }
    }
}
