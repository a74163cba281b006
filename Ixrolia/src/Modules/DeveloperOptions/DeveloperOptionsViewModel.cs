/*
 * Backs the developer options page, which shows the app version and the site and profile ids, plus
 * tokens, the request-logging switch and user impersonation when on a local network. The
 * constructor reads the identity values and then waits on the local-network check before calling
 * Init. Init loads the channels and API types through GetChannels and GetApiTypes. The
 * change-environment popup and its model are built on first use and keep the Channels list they
 * were given at that moment. Turning request logging on or off starts or stops the profiler and
 * shake detection, and a shake opens the request log page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Login;
using Ixrolia.Modules.RequestLog;
using Ixrolia.Utility;
using Plugin.FirebasePushNotification;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Modules.DeveloperOptions
{
    public class DeveloperOptionsViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Both popup fields stay null until ShowChangeEnvironmentPopupCommand first runs, and that
        /// instance is reused afterwards.
        /// </summary>
        private ChangeEnvironmentPopup ChangeEnvironmentPopup { get; set; }
        private ChangeEnvironmentPopupModel ChangeEnvironmentPopupModel { get; set; }
        /// <summary>
        /// Stays null until GetChannels succeeds, then holds the loaded channels.
        /// </summary>
        private List<Entities.KeyValueDto> Channels { get; set; }
        /// <summary>
        /// A plain auto-property, so setting it raises no property-change notification.
        /// </summary>
        public string ImpersonatingUser { get; set; }
        private ObservableRangeCollection<EnvironmentDto> _apiTypes;
        private string _applicationVersion;
        private int siteId;
        private int profileId;
        private string _accessToken;
        private string _refreshToken;
        private string _pushNotificationToken;
        private bool _isLocalNetwork;
        private bool _isRequestLoggingEnabled;
        private bool _canImpersonate;

        #endregion

        #region Services

        private readonly IDeveloperOptionsService Service;
        private readonly ILoginService LoginService;

        #endregion

        #region Constructors

        public DeveloperOptionsViewModel(IDeveloperOptionsService service, ILoginService loginService)
        {
            Service = service;
            LoginService = loginService;
            
            ApplicationVersion = App.ResourceManager.GetApplicationVersion();
            SiteId = LoginProvider.GetCurrentSiteId();
            ProfileId = LoginProvider.GetCurrentProfileId();

            InitCommands();

            // The asynchronous work runs on the thread pool and the constructor blocks on its
            // result. Off a local network, the tokens, logging flag, push token and CanImpersonate
            // keep their default null or false values.
            Task.Run(async () =>
            {
                IsLocalNetwork = await HttpClientExtensions.CheckLocalNetwork();

                if (IsLocalNetwork)
                {
                    AccessToken = LoginProvider.GetAccessToken();
                    RefreshToken = LoginProvider.GetRefreshToken();
                    // Assigning the property runs its setter, so a stored true immediately starts
                    // request logging and shake detection.
                    IsRequestLoggingEnabled = Preferences.Get(CacheKeys.IsRequestLoggingEnabled, false);

                    var user = await LoginProvider.GetUserAsync();

                    // True only for a user whose email ends with the domain (case-insensitive) and
                    // whose Type is at least 90. A Type of 89, a missing email or a null user all
                    // give false.
                    CanImpersonate = user != null && !string.IsNullOrEmpty(user.EmailAddress) && user.EmailAddress.EndsWith("velledor.example", StringComparison.InvariantCultureIgnoreCase) && user.Type >= 90 && IsLocalNetwork;

                    try
                    {
                        // Uses "-" when the plugin instance is null or its token is empty. An
                        // exception here is written to the console and leaves the token null.
                        PushNotificationToken = CrossFirebasePushNotification.Current != null && !string.IsNullOrEmpty(CrossFirebasePushNotification.Current.Token) ? CrossFirebasePushNotification.Current.Token : "-";
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }).GetAwaiter().GetResult();

            // Init is async void, so the constructor returns before channels and API types finish
            // loading.
            Init();
        }

        #endregion

        #region Properties

        public ObservableRangeCollection<EnvironmentDto> ApiTypes
        {
            get => _apiTypes;
            set => SetProperty(ref _apiTypes, value);
        }
        
        public string ApplicationVersion
        {
            get => _applicationVersion;
            set => SetProperty(ref _applicationVersion, value);
        }
        
        public int SiteId
        {
            get => siteId;
            set => SetProperty(ref siteId, value);
        }
        
        public int ProfileId
        {
            get => profileId;
            set => SetProperty(ref profileId, value);
        }
        
        public string AccessToken
        {
            get => _accessToken;
            set => SetProperty(ref _accessToken, value);
        }
        
        public string RefreshToken
        {
            get => _refreshToken;
            set => SetProperty(ref _refreshToken, value);
        }
        
        public string PushNotificationToken
        {
            get => _pushNotificationToken;
            set => SetProperty(ref _pushNotificationToken, value);
        }

        public bool IsLocalNetwork
        {
            get => _isLocalNetwork;
            set => SetProperty(ref _isLocalNetwork, value);
        }
        
        public bool IsRequestLoggingEnabled
        {
            get => _isRequestLoggingEnabled;
            // The side effects run on every assignment, including one that repeats the current
            // value, because SetProperty's result is not checked.
            set
            {
                SetProperty(ref _isRequestLoggingEnabled, value);

                try
                {
                    if (IsRequestLoggingEnabled)
                    {
                        PerformanceProfiler.StartRequestLogging();
                        Accelerometer.ShakeDetected += AccelerometerOnShakeDetected;
                        Accelerometer.Start(SensorSpeed.UI);
                    }
                    else
                    {
                        PerformanceProfiler.StopRequestLogging();
                        Accelerometer.Stop();
                        Accelerometer.ShakeDetected -= AccelerometerOnShakeDetected;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the profiler or accelerometer calls is logged and
                    // reported as the shake-not-supported toast, while the flag keeps its new
                    // value.
                    Console.WriteLine(e);
                    DialogManager.ShowToast(AppResources.NotSupportShake, TimeSpan.FromSeconds(3), CustomControls.ToastType.Information);
                }
            }
        }

        public bool CanImpersonate
        {
            get => _canImpersonate;
            set => SetProperty(ref _canImpersonate, value);
        }

        /// <summary>
        /// Cleared when the page closes.
        /// </summary>
        public bool IsDeveloperOptionsOpen { get; set; } = true;

        public ICommand CloseCommand { get; set; }
        public ICommand ShowChangeEnvironmentPopupCommand { get; set; }
        public ICommand CopyToClipboardCommand { get; set; }
        public ICommand ImpersonateCommand { get; set; }
        public ICommand ExpireTokenCommand { get; set; }
        public ICommand RestartAppCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Hands both loaders to the base LoadInitData. Both GetChannels and GetApiTypes append to
        /// their lists on success.
        /// </summary>
        public override async void Init()
        {
            await LoadInitData(true, GetChannels, GetApiTypes);
        }
        
        #region Commands

        protected override void InitCommands()
        {
            // Expires the authorization token, then restarts navigation from the startup page.
            ExpireTokenCommand = new CustomCommand(() =>
            {
                LoginProvider.ExpireAuthorizationToken();
                NavigationManager.SetToMainPage(new AppStartupPage());
            });

            // An empty or null name does nothing. ImpersonateUser repeats the check because it is
            // public and can be called directly.
            ImpersonateCommand = new CustomCommand(async () =>
            {
                if (!string.IsNullOrEmpty(ImpersonatingUser))
                {
                    await LoadPartialData(true, ImpersonateUser);
                }
            });

            // The command parameter is a string naming which token to copy. Any other string, or a
            // non-string parameter, does nothing, and each copy shows a two-second toast.
            CopyToClipboardCommand = new CustomCommand(async (e) =>
            {
                if (e is string tokenType)
                {
                    switch (tokenType)
                    {
                        case "AccessToken":
                            await Clipboard.SetTextAsync(AccessToken);
                            DialogManager.ShowToast(AppResources.AccessTokenCopied, TimeSpan.FromSeconds(2), CustomControls.ToastType.Information);
                            break;
                        case "RefreshToken":
                            await Clipboard.SetTextAsync(RefreshToken);
                            DialogManager.ShowToast(AppResources.RefreshTokenCopiedToPinBoard, TimeSpan.FromSeconds(2), CustomControls.ToastType.Information);
                            break;
                        case "PushNotificationToken":
                            await Clipboard.SetTextAsync(PushNotificationToken);
                            DialogManager.ShowToast(AppResources.PushNotificationTokenCopied, TimeSpan.FromSeconds(2), CustomControls.ToastType.Information);
                            break;
                    }
                }
            });

            RestartAppCommand = new CustomCommand(() => NavigationManager.SetToMainPage(new AppStartupPage()));

            #region PageActions

            CloseCommand = new CustomCommand(() =>
            {
                NavigationManager.PopModal();
            });

            // Acts only when the parameter is an EnvironmentDto. Later calls reuse the existing
            // popup and only change the selected environment.
            ShowChangeEnvironmentPopupCommand = new CustomCommand(async(e) =>
            {
                if (e is EnvironmentDto environment)
                {
                    if (ChangeEnvironmentPopup == null)
                    {
                        if (ChangeEnvironmentPopupModel == null)
                        {
                            // The model receives Channels as it is now, which is null if
                            // GetChannels has not succeeded yet.
                            ChangeEnvironmentPopupModel = new ChangeEnvironmentPopupModel(Channels);
                        }

                        if (ChangeEnvironmentPopup == null)
                        {
                            ChangeEnvironmentPopup = new ChangeEnvironmentPopup
                            {
                                BindingContext = ChangeEnvironmentPopupModel
                            };
                        }
                    }

                    ChangeEnvironmentPopupModel.SelectedApiType = environment;
                    
                    await DialogManager.ShowCustomInformationPopup(ChangeEnvironmentPopup);
                    // Runs after the task from the popup call completes, refreshing the model's
                    // display.
                    ChangeEnvironmentPopupModel.UpdateUI();
                }
            });
            
            #endregion
        }

        #endregion
        
        /// <summary>
        /// Opens the request log only when a main page exists and no RequestLogPage is already on
        /// the modal stack, so repeated shakes do not stack copies.
        /// </summary>
        private void AccelerometerOnShakeDetected(object sender, EventArgs e)
        {
            if (Application.Current.MainPage != null
                && !Application.Current.MainPage.Navigation.ModalStack.Any(x => x is RequestLogPage))
            {
                NavigationManager.PushModalToRoot(new RequestLogPage());
            }
        }
        
        #region Data Methods

        /// <summary>
        /// On success the list is created if needed and the environments are appended, so a second
        /// call would list each one twice.
        /// </summary>
        public async Task GetApiTypes()
        {
            var result = await Service.GetApiTypes();

            // On failure a message is shown and ApiTypes is left untouched.
            await ControlServiceResult(result, showMessageIfFail: true);

            if (result.Success)
            {
                ApiTypes ??= new ObservableRangeCollection<EnvironmentDto>();
                ApiTypes.AddRange(result.Data);
            }
        }
        
        /// <summary>
        /// Same pattern as GetApiTypes: each successful call appends another 20 channels to the
        /// list.
        /// </summary>
        public async Task GetChannels()
        {
            var result = await Service.GetChannels();

            await ControlServiceResult(result, showMessageIfFail: true);

            if (result.Success)
            {
                Channels ??= new List<Entities.KeyValueDto>();
                Channels.AddRange(result.Data);
            }
        }
        
        /// <summary>
        /// Acts only when the service call succeeds with non-null token data. The current session
        /// is logged out before the new token is stored, and the app then restarts at the startup
        /// page as a first login.
        /// </summary>
        public async Task ImpersonateUser()
        {
            if (!string.IsNullOrEmpty(ImpersonatingUser))
            {
                var result = await LoginService.ImpersonateUser(ImpersonatingUser);
                await ControlServiceResult(result, showMessageIfFail: true);

                if (result.Success)
                {
                    if (result.Data != null)
                    {
                        await LoginProvider.Logout(true);
                        await LoginProvider.SetToken(result.Data);
                        NavigationManager.SetToMainPage(new AppStartupPage(isFirstLogin: true));
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
