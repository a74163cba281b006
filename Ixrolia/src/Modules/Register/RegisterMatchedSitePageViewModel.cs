/*
 * Loads the user's active, pending and passive sites through the login service and exposes them as
 * three lists with matching Show flags. It also sets a greeting and a not-found flag for when all
 * three come back empty. Leaving a member site opens a popup bound to this view model, and the
 * user must retype a random four-digit code that a predicate rule checks. Cancelling a pending
 * request or joining a matched site picks the Apsis or Velledor call by the site's application.
 * Each change goes through Change, which shows a toast and reloads all three lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Service;
using Ixrolia.Core.Validation;
using Ixrolia.Core.Validation.Rules;
using Ixrolia.CustomControls;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Login;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Register
{
    /// <summary>
    /// My properties: the sites the user is a member of (leave one by retyping a code), the ones
    /// waiting for the management's approval (cancel the request) and the ones that match the
    /// user's details (join one, which then waits for approval). Matched sites are the user's
    /// passive profiles.
    /// </summary>
    public class RegisterMatchedSitePageViewModel : BaseViewModel
    {
        private readonly ILoginService _loginService;
        private readonly IRegisterService _registerService;
        private List<SiteItem> _mySites = new List<SiteItem>();
        private List<SiteItem> _pendingSites = new List<SiteItem>();
        private List<SiteItem> _matchedSites = new List<SiteItem>();
        private bool _showNotFound;
        private string _notFoundTitle;
        /// <summary>
        /// Set when the leave popup opens and read when the leave is confirmed; it stays set after
        /// the popup closes.
        /// </summary>
        private SiteItem _leavingSite;
        private string _generateRandomVerificationCode;

        public RegisterMatchedSitePageViewModel(bool showSettingsIcon, ILoginService loginService, IRegisterService registerService)
        {
            _loginService = loginService;
            _registerService = registerService;
            VerificationCode = new ValidatableProperty<string>(isReactive: false);
            // The predicate reads GenerateRandomVerificationCode each time Validate runs, so it
            // compares with the code of the popup last opened; a wrong entry fails with the
            // incorrect-code message.
            VerificationCode.Validations.Add(new PredicateRule<string> { ValidationMessage = AppResources.VerificationCodeIncorrect, Predicate = x => x == GenerateRandomVerificationCode });
            InitCommands();
            // Any publisher of RegisterMatchSiteRefresh makes the page fetch all three lists
            // again.
            Event.Subscribe(EventType.RegisterMatchSiteRefresh, () => LoadPartialData(true, GetSites));
            // The commands exist before Init, which starts the first load without the constructor
            // waiting for it.
            Init();
        }

        public List<SiteItem> MySites { get => _mySites; set => SetProperty(ref _mySites, value); }
        public List<SiteItem> PendingSites { get => _pendingSites; set => SetProperty(ref _pendingSites, value); }
        public List<SiteItem> MatchedSites { get => _matchedSites; set => SetProperty(ref _matchedSites, value); }
        /// <summary>
        /// These three flags are computed from the lists and raise no change of their own; GetSites
        /// raises them after it replaces the lists.
        /// </summary>
        public bool ShowMySites => MySites.Any();
        public bool ShowPendingSites => PendingSites.Any();
        public bool ShowMatchedSites => MatchedSites.Any();
        public bool ShowNotFound { get => _showNotFound; set => SetProperty(ref _showNotFound, value); }
        public string NotFoundTitle { get => _notFoundTitle; set => SetProperty(ref _notFoundTitle, value); }

        /// <summary>
        /// The site the leave popup asks about, and the code the user must type to leave it.
        /// </summary>
        public string SiteName => _leavingSite?.SiteName;
        public string GenerateRandomVerificationCode { get => _generateRandomVerificationCode; set => SetProperty(ref _generateRandomVerificationCode, value); }
        public ValidatableProperty<string> VerificationCode { get; }

        /// <summary>
        /// The page to join a new site by city, site and apartment is not in the app yet.
        /// </summary>
        public ICommand JoinToNewSiteNavigationCommand { get; set; }
        public ICommand ShowLeaveSitePopupCommand { get; set; }
        public ICommand LeaveSiteConfirmCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public ICommand DeletePendingSiteCommand { get; set; }
        public ICommand JoinToTappedSiteCommand { get; set; }

        public override async void Init()
        {
            await LoadInitData(true, GetSites);
        }

        /// <summary>
        /// With showSettingsIcon the page would show the settings icon, which opens the settings
        /// page (the menu's MenuType.Account); that page is not in the app yet, so no icon is added.
        /// </summary>
        public void SetToolbarItem()
        {
        }

        /// <summary>
        /// Asks for the active, pending and passive sites at the same time, each with forceRefresh,
        /// and fills MySites, PendingSites and MatchedSites from the results in that order.
        /// </summary>
        private async Task GetSites()
        {
            var results = await Task.WhenAll(
                _loginService.GetSites(State.Active, UserProfileType.All, forceRefresh: true),
                _loginService.GetSites(State.Pending, UserProfileType.All, forceRefresh: true),
                _loginService.GetSites(State.Passive, UserProfileType.All, forceRefresh: true));
            // Each result is checked, so each failed call shows its own message while the other
            // lists are still filled.
            foreach (var result in results)
                await ControlServiceResult(result, showMessageIfFail: true);

            // A null Data becomes an empty list, so the Show flags can call Any on it.
            MySites = results[0].Data ?? new List<SiteItem>();
            PendingSites = results[1].Data ?? new List<SiteItem>();
            MatchedSites = results[2].Data ?? new List<SiteItem>();
            OnPropertyChanged(nameof(ShowMySites));
            OnPropertyChanged(nameof(ShowPendingSites));
            OnPropertyChanged(nameof(ShowMatchedSites));
            // With no signed-in user the name part is empty and only the greeting word remains.
            NotFoundTitle = $"{AppResources.Dear} {(await LoginProvider.GetUserAsync())?.Fullname}";
            // The greeting shows only when all three calls succeeded and came back empty. For
            // example, a failed pending call next to two empty lists leaves it hidden, so an error
            // is not read as having no sites.
            ShowNotFound = results.All(x => x.Success) && !MySites.Any() && !PendingSites.Any() && !MatchedSites.Any();
        }

        /// <summary>
        /// Runs a change, shows its message, and lists the sites anew when it went through.
        /// </summary>
        private async Task Change(Func<Task<ServiceResult<object>>> change, string message)
        {
            // The change and the reload of the lists run inside the same partial load.
            await LoadPartialData(true, async () =>
            {
                var result = await change();
                await ControlServiceResult(result, showMessageIfFail: true);
                // A failed change stops here: no toast is shown and the lists stay as they were.
                if (!result.Success)
                    return;

                DialogManager.ShowToast(message, TimeSpan.FromSeconds(3), ToastType.Success);
                // Called directly rather than through another partial load, because it already
                // runs inside one.
                await GetSites();
            });
        }

        protected override void InitCommands()
        {
            ShowLeaveSitePopupCommand = new CustomCommand(async site =>
            {
                // Stored for LeaveSiteConfirmCommand, which needs this site's profile, application
                // and site ids.
                _leavingSite = (SiteItem)site;
                // SiteName is computed from the stored site, so its change is raised by hand.
                OnPropertyChanged(nameof(SiteName));
                // The upper bound is exclusive, so the code runs from 1000 to 9999 and always has
                // four digits. A new code is made each time the popup opens.
                GenerateRandomVerificationCode = new Random().Next(1000, 10000).ToString();
                // Clears whatever was typed for an earlier popup.
                VerificationCode.Value = null;
                // The popup gets this view model as its binding context.
                await DialogManager.ShowCustomInformationPopup(new LeaveSitePopup { BindingContext = this });
            });

            CloseCommand = new CustomCommand(async () => await DialogManager.CloseActionPopup());

            LeaveSiteConfirmCommand = new CustomCommand(async () =>
            {
                // A wrong code keeps the popup open with the validation message, and no request is
                // sent.
                if (!VerificationCode.Validate())
                    return;

                // The popup is closed before the request runs.
                await DialogManager.CloseActionPopup();
                await Change(() => _registerService.LeaveSite(_leavingSite.ProfileId, (int)_leavingSite.Application, _leavingSite.SiteId), AppResources.SuccessfullyLeftProperty);
            });

            DeletePendingSiteCommand = new CustomCommand(async item =>
            {
                var site = (SiteItem)item;
                // Any application other than Apsis takes the Velledor call.
                await Change(() => site.Application == ApplicationType.Apsis
                    ? _loginService.DeletePendingApsisSite(site.ProfileId, site.SiteId)
                    : _loginService.DeletePendingVelledorSite(site.ProfileId, site.SiteId), AppResources.RequestToJoinCancelled);
            });

            JoinToTappedSiteCommand = new CustomCommand(async item =>
            {
                var site = (SiteItem)item;
                // Tracked on every tap, before the result of the join is known.
                AnalyticsHelper.TrackAppEvent(EventCategory.JoinToMatchedSite);
                // Joining uses the profile's external id, while cancelling and leaving use the
                // numeric profile and site ids.
                await Change(() => site.Application == ApplicationType.Apsis
                    ? _loginService.JoinMatchedApsisSite(site.ProfileExternalId)
                    : _loginService.JoinMatchedVelledorSite(site.ProfileExternalId), AppResources.RequestToJoinSiteReceived);
            });
        }
    }
}
