/*
 * Builds the request log modal in code. A header row holds the title and a close label that pops
 * the modal. Below it, a scrollable list is bound to PerformanceProfiler.RequestLogs, so rows
 * appear and vanish as the profiler changes that collection. Each row shows a log's Title and Url.
 * Tapping a row copies that log's curl text to the clipboard and shows a two-second toast.
 */
using System;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.DeveloperOptions;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Modules.RequestLog
{
    /// <summary>
    /// The requests the app made while request logging was on, newest first; tapping one copies it
    /// as a curl command. Opened as a modal by a shake of the phone.
    /// </summary>
    public class RequestLogPage : BaseViewPage
    {
        public RequestLogPage()
        {
            // One command serves every row; the tapped row's log arrives as the parameter and is
            // cast back to RequestLogDto.
            var copyCommand = new CustomCommand(async item =>
            {
                await Clipboard.SetTextAsync(((RequestLogDto)item).Curl);
                DialogManager.ShowToast(AppResources.CurlCopiedToClipboard, TimeSpan.FromSeconds(2), ToastType.Information);
            });

            var logs = new StackLayout { Spacing = 0 };
            // Binding to the shared collection keeps the page live: an entry inserted at index 0
            // shows as the top row, and a Clear empties the list.
            BindableLayout.SetItemsSource(logs, PerformanceProfiler.RequestLogs);
            BindableLayout.SetItemTemplate(logs, new DataTemplate(() =>
            {
                var title = new Label12Bold();
                title.SetBinding(Label.TextProperty, nameof(RequestLogDto.Title));
                var url = new Label12();
                url.SetBinding(Label.TextProperty, nameof(RequestLogDto.Url));
                var tap = new TapGestureRecognizer { Command = copyCommand };
                // "." binds the parameter to the row's BindingContext, the RequestLogDto itself,
                // which the copy command expects.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                return new StackLayout { Padding = new Thickness(20, 10), Children = { title, url }, GestureRecognizers = { tap } };
            }));

            var close = new Label14Bold { Text = AppResources.Close, HorizontalOptions = LayoutOptions.End };
            close.GestureRecognizers.Add(new TapGestureRecognizer { Command = new CustomCommand(() => NavigationManager.PopModal()) });

            // The Grid has a single cell holding both header labels; the close label sits at its
            // right end only through HorizontalOptions.End.
            Content = new StackLayout
            {
                Children =
                {
                    new Grid { Padding = new Thickness(20), Children = { new Label18Bold { Text = AppResources.RequestLogs }, close } },
                    new ScrollView { Content = logs }
                }
            };
        }
    }
}
