using System;
using Autofac;
using Ixrolia.IOC;
using Ixrolia.Modules;
using Ixrolia.Styles.BaseStyle;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The screen's size in device-independent units and its pixels per unit.
        /// </summary>
        public static double DeviceWidth { get; private set; }
        public static double DeviceHeight { get; private set; }
        public static double DeviceDensity { get; private set; }

        public static bool IsMainPageInited { get; set; }
        public static bool CanPushNotificationNavigate { get; set; }

        public static IIxroliaResourceManager ResourceManager { get; private set; }

        public App()
        {
            var display = DeviceDisplay.MainDisplayInfo;
            DeviceDensity = display.Density;
            DeviceWidth = display.Width / display.Density;
            DeviceHeight = display.Height / display.Density;
            ResourceManager = new Styles.ResourceManager();

            // The resources come before any control reads IxroliaColors or IxroliaFonts, and the
            // container before the first text or view model is resolved.
            InitializeComponent();
            AppContainer.Build();

            MainPage = new AppStartupPage();
        }

        /// <summary>
        /// A link that came while the main page was not up (the app starting with it, or a site
        /// change under way); the startup opens it once it shows the main page.
        /// </summary>
        private static Uri _pendingAppLink;

        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);
            if (IsMainPageInited)
                await AppContainer.Instance.Resolve<IDeepLinkNavigationManager>().Navigate(uri);
            else
                _pendingAppLink = uri;
        }

        /// <summary>
        /// Queued behind the main page's swap, so the link opens on the main page.
        /// </summary>
        public static void OpenPendingAppLink()
        {
            var link = _pendingAppLink;
            _pendingAppLink = null;
            if (link != null)
                Device.BeginInvokeOnMainThread(async () => await AppContainer.Instance.Resolve<IDeepLinkNavigationManager>().Navigate(link));
        }
    }
}
