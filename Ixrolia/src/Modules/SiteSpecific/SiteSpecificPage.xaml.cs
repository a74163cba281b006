/*
 * Shows a page for one menu item whose view model is built from that item, and centres a tab when
 * a matching event arrives. The web view loads only URLs that do not start with "https"; those
 * URLs are opened with the system launcher instead.
 */
using System;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.Menu;
using Ixrolia.Utility;
using PanCardView;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteSpecific
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteSpecificPage : BaseViewPage
    {
        /// <summary>
        /// Last URL handed to the launcher; reset on each appearance so the same link can open
        /// again.
        /// </summary>
        private string _currentUrl;

        public SiteSpecificPage(MenuItemDto menuItem)
        {
            AnalyticsName = "SiteSpesificPage";

            // Autofac passes the menu item to the view model's constructor as a typed parameter.
            InitViewModel<SiteSpecificPageViewModel>(new Autofac.TypedParameter(typeof(MenuItemDto), menuItem));
            InitializeComponent();

            Event.Subscribe<int>(EventType.SiteSpecificScrollToCenter, ScrollToCenter);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _currentUrl = null;
        }

        public void ScrollToCenter(int index)
        {
            if (rv_tabs.Content is Xamarin.Forms.StackLayout stackLayout)
            {
                // An index past the last tab is ignored, e.g. index 5 with three tabs does
                // nothing.
                if (stackLayout.Children.Count > index)
                {
                    var child = stackLayout.Children[index];
                    rv_tabs.ScrollToAsync(child, Xamarin.Forms.ScrollToPosition.Center, true);
                }
            }
        }

        async void WebView_OnNavigating(object sender, Xamarin.Forms.WebNavigatingEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Url) && e.Url.StartsWith("https"))
            {
                // The web view never loads "https" URLs; other URLs load normally.
                e.Cancel = true;
                // Repeated navigating events for the same URL launch it only once.
                if (e.Url != _currentUrl)
                {
                    _currentUrl = e.Url;

                    try
                    {
                        await Launcher.OpenAsync(new Uri(e.Url));
                    }
                    catch (Exception exception)
                    {
                        // After a failure _currentUrl stays set, so that URL is not retried until
                        // the page reappears.
                        DialogManager.ShowToast(AppResources.ProblemLoadingPage, TimeSpan.FromSeconds(3), CustomControls.ToastType.Error);
                        Console.WriteLine(exception);
                    }
                }
            }
        }
    }
}
