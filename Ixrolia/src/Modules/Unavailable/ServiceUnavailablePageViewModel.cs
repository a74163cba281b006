/*
 * Backs the maintenance page: it keeps the API and application type it was given, the user and the
 * current site, and offers to retry or to change site. The constructor reads the user and site
 * from LoginProvider, builds the commands and then starts Init, which loads active sites only for
 * a logged-in user. Both commands replace the navigation root with a new AppStartupPage. Changing
 * site first stores the new site and clears two App flags before startup runs again.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Login;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Unavailable
{
    /// <summary>
    /// Shown while an API is under maintenance. Trying again restarts the app from its startup
    /// page, which checks the API anew; a user with several sites may switch to another one.
    /// </summary>
    public class ServiceUnavailablePageViewModel : BaseViewModel
    {
        private readonly ILoginService _loginService;
        /// <summary>
        /// Starts empty so HasMultipleSite can read Count before any fetch, or when none is made.
        /// </summary>
        private List<SiteItem> _sites = new List<SiteItem>();

        public ServiceUnavailablePageViewModel(ApiType apiType, ApplicationType? applicationType, ILoginService loginService)
        {
            ApiType = apiType;
            ApplicationType = applicationType;
            _loginService = loginService;
            User = LoginProvider.GetUser();
            SelectedSite = LoginProvider.GetCurrentSite();
            InitCommands();
            Init();
        }

        public ApiType ApiType { get; }

        public ApplicationType? ApplicationType { get; }

        public string Description => AppResources.VelledorInfrastructureUpdated;

        public User User { get; }

        public List<SiteItem> Sites
        {
            get => _sites;
            private set
            {
                SetProperty(ref _sites, value);
                // HasMultipleSite is derived from Sites, so its change is raised together with it.
                OnPropertyChanged(nameof(HasMultipleSite));
            }
        }

        public SiteItem SelectedSite { get; set; }

        public bool HasMultipleSite => Sites.Count > 1;

        public ICommand CheckApiCommand { get; private set; }

        public ICommand SiteChangeCommand { get; private set; }

        /// <summary>
        /// The sites known from the last fetch.
        /// </summary>
        public override async void Init()
        {
            // A logged-out user has no sites to fetch; Sites stays empty and HasMultipleSite stays
            // false.
            if (!LoginProvider.IsLoggedIn())
                return;

            var result = await _loginService.GetSites(State.Active, UserProfileType.All);
            // On failure the empty list is kept.
            if (result.Success && result.Data != null)
                Sites = result.Data;
        }

        protected override void InitCommands()
        {
            // Retrying restarts from AppStartupPage; the failing API is not called again from
            // here.
            CheckApiCommand = new CustomCommand(() => NavigationManager.SetToMainPage(new AppStartupPage()));
            SiteChangeCommand = new CustomCommand(async site =>
            {
                // A parameter that is not a SiteItem, null included, is ignored.
                if (!(site is SiteItem selectedSite))
                    return;

                // The site is stored and the flags are cleared before AppStartupPage is built, so
                // startup reads the new site.
                await LoginProvider.SetCurrentSite(selectedSite);
                App.IsMainPageInited = false;
                App.CanPushNotificationNavigate = false;
                NavigationManager.SetToMainPage(new AppStartupPage(selectedSite, false, null, User));
            });
        }
    }
}
