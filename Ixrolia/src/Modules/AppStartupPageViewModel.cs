using System;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Login;
using Ixrolia.Modules.QrPass;
using Ixrolia.Modules.Register;
using Ixrolia.Styles.BaseStyle;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules
{
    /// <summary>
    /// The startup screen decides where the app goes: it loads the app's texts, then without a
    /// session shows the sign-in page; with one it loads the user and the sites, keeps the current
    /// site (the chosen one, else the last one, else the first), keeps the QR passes for offline
    /// use and shows the main page; a user
    /// without a site in force sees their properties instead. A failure
    /// shows GlobalExceptionPage, unless the request already showed where the app is (no
    /// connection, maintenance).
    /// </summary>
    public class AppStartupPageViewModel : BaseViewModel
    {
        private readonly SiteItem _selectedSite;
        private readonly bool _isFirstLogin;
        private readonly string _notificationParam;
        private readonly IResourceService _resourceService;
        private readonly ILoginService _loginService;
        private readonly ILocalizationResourceManager _localizationResourceManager;
        private readonly IQrPassService _qrPassService;
        private User _user;

        public AppStartupPageViewModel(SiteItem selectedSite, bool isFirstLogin, string notificationParam, User user,
            IResourceService resourceService, ILoginService loginService, ILocalizationResourceManager localizationResourceManager, IQrPassService qrPassService)
        {
            _selectedSite = selectedSite;
            _isFirstLogin = isFirstLogin;
            _notificationParam = notificationParam;
            _user = user;
            _resourceService = resourceService;
            _loginService = loginService;
            _localizationResourceManager = localizationResourceManager;
            _qrPassService = qrPassService;
            Init();
        }

        public User User { get => _user; private set => SetProperty(ref _user, value); }

        /// <summary>
        /// Every edition but the main one shows its own logo on a white splash.
        /// </summary>
        public bool IsWhiteLabelApp => App.ResourceManager.GetApplicationType() != ApplicationName.Velledor;

        public bool IsSiteChange => _selectedSite != null;

        public string LogoName => App.ResourceManager.GetLogoName();

        public override async void Init()
        {
            try
            {
                if (!await LoadResources())
                    return;

                if (!LoginProvider.IsLoggedIn())
                {
                    NavigationManager.SetToMainPage(new LoginPage());
                    return;
                }

                User = User ?? await LoginProvider.GetUserAsync();

                var sites = await _loginService.GetSites(State.Active, UserProfileType.All, forceRefresh: true);
                if (sites.Success && sites.Data?.Any() == false)
                {
                    NavigationManager.SetToMainPage(new CustomNavigationPage(new RegisterMatchedSitePage(true)));
                    return;
                }

                if (!sites.Success || sites.Data == null || !sites.Data.Any())
                {
                    ShowError(AppResources.Locale.ProblemFetchingSites);
                    return;
                }

                var currentSite = _selectedSite ?? LoginProvider.GetCurrentSite();
                await LoginProvider.SetCurrentSite(sites.Data.FirstOrDefault(x => x.Equals(currentSite)) ?? sites.Data.First());

                // The QR passes are kept for when there is no connection (OfflineQrPassPage).
                var passes = await _qrPassService.GetOfflineQrCode();
                if (passes.Success)
                    await CacheHelper.SetAsync(CacheKeys.OfflineQrPassData, passes.Data);

                App.IsMainPageInited = true;
                NavigationManager.SetToMainPage(new MainTabbedPage());
                App.OpenPendingAppLink();
            }
            catch (Exception)
            {
                ShowError(AppResources.Locale.AnErrorOccurredLocale);
            }
        }

        private async Task<bool> LoadResources()
        {
            var language = LanguageProvider.GetCurrentLanguage();
            var result = await _resourceService.GetResources(language);

            if (!result.Success)
            {
                ShowError(AppResources.Locale.ProblemFetchingResources);
                return false;
            }

            _localizationResourceManager.Init(result.Data, language.CultureCode);
            return true;
        }

        /// <summary>
        /// Only while this startup is still what the app shows: a request that failed may already
        /// have asked for the no-connection, maintenance or a new startup page. Those requests are
        /// queued on the main thread ahead of this one, so the check runs after them.
        /// </summary>
        private void ShowError(string detailText)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Application.Current.MainPage is AppStartupPage page && page.BindingContext == this)
                    NavigationManager.SetToMainPage(new GlobalExceptionPage(detailText));
            });
        }
    }
}
