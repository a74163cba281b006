/*
 * Builds the bindable state and commands for a settings screen that shows the current backend
 * environment, session tokens, push token and app version, and lets the user switch environments,
 * share or copy tokens, expire the session, impersonate another user or restart. The constructor
 * fills the values from LoginProvider, SettingsManager, Preferences and the push plugin, and then
 * subscribes its own PropertyChanged handler. From then on, setting SelectedConfiguration changes
 * the base URL, and toggling IsRequestLoggingEnabled starts or stops request logging and shake
 * detection. Most commands end by replacing the main page with AppStartupPage, so the app starts
 * again with the new state.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Forms;
using Ixrolia.Core.Base;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using System.Windows.Input;
using Ixrolia.Entities;
using Newtonsoft.Json;
using Ixrolia.Helper;
using Ixrolia.IOC;
using Ixrolia.Modules.Login;
using Ixrolia.Modules.RequestLog;
using Ixrolia.Styles.BaseStyle;
using Ixrolia.Utility;
using Plugin.FirebasePushNotification;
using Xamarin.Essentials;
using Application = Xamarin.Forms.Application;

namespace Ixrolia.Modules.Settings.Models
{
    public class ServiceInfoDto : BindableBase
    {
        /// <summary>
        /// Set by the view. ImpersonateCommand uses it only when it is not null or empty, and it
        /// does not raise PropertyChanged.
        /// </summary>
        public string ImpersonatingUser { get; set; }

        private ObservableCollection<SelectableKeyValueDto> _configurations;
        public ObservableCollection<SelectableKeyValueDto> Configurations
        {
            get => _configurations;
            set => SetProperty(ref _configurations, value);
        }

        private bool _isLocalNetwork;
        public bool IsLocalNetwork 
        {
            get => _isLocalNetwork;
            set => SetProperty(ref _isLocalNetwork, value);
        }

        private bool _isEligibleImpersonate;
        public bool IsEligibleImpersonate
        {
            get => _isEligibleImpersonate;
            set => SetProperty(ref _isEligibleImpersonate, value);
        }
        
        private bool _isRequestLoggingEnabled;
        public bool IsRequestLoggingEnabled
        {
            get => _isRequestLoggingEnabled;
            set => SetProperty(ref _isRequestLoggingEnabled, value);
        }

        private string baseUrl;
        public string BaseUrl
        {
            get => baseUrl;
            set => SetProperty(ref baseUrl, value);
        }

        private int siteId;
        public int SiteId
        {
            get => siteId;
            set => SetProperty(ref siteId, value);
        }

        private int profileId;
        public int ProfileId
        {
            get => profileId;
            set => SetProperty(ref profileId, value);
        }

        private string token;
        public string Token
        {
            get => token;
            set => SetProperty(ref token, value);
        }

        private string _refreshToken;
        public string RefreshToken
        {
            get => _refreshToken;
            set => SetProperty(ref _refreshToken, value);
        }

        private string _pushNotificationToken;
        public string PushNotificationToken
        {
            get => _pushNotificationToken;
            set => SetProperty(ref _pushNotificationToken, value);
        }

        private string _applicationVersion;
        public string ApplicationVersion
        {
            get => _applicationVersion;
            set => SetProperty(ref _applicationVersion, value);
        }

        private SelectableKeyValueDto _selectedConfiguration;
        public SelectableKeyValueDto SelectedConfiguration
        {
            get => _selectedConfiguration;
            set => SetProperty(ref _selectedConfiguration, value);
        }

        public ICommand UrlChangedCommand { get; set; }
        public ICommand ShareCommand { get; set; }
        public ICommand ExpireTokenCommand { get; set; }
        public ICommand ImpersonateCommand { get; set; }
        public ICommand CopyToClipboardCommand { get; set; }
        public ICommand RestartAppCommand { get; set; }

        public ServiceInfoDto()
        {
            var loginService = AppContainer.Instance.Resolve<ILoginService>();

            // The keys 1 to 3 are cast to BaseUrlType in the change handler and matched against
            // (int)SettingsManager.BaseUrlType, so each key must equal the numeric value of a
            // BaseUrlType member.
            Configurations = new ObservableCollection<SelectableKeyValueDto>()
            {
                new SelectableKeyValueDto()
                {
                    Key = 1,
                    Value = "Alpha"
                },
                new SelectableKeyValueDto()
                {
                    Key = 2,
                    Value = "Beta"
                },
                new SelectableKeyValueDto()
                {
                    Key = 3,
                    Value = "Release"
                }
            };

            // Setting SelectedConfiguration runs the PropertyChanged handler synchronously, so the
            // base URL is already switched before the app restarts. Parameters that are not a
            // SelectableKeyValueDto are ignored.
            UrlChangedCommand = new CustomCommand(e =>
            {
                if (e is SelectableKeyValueDto config)
                {
                    SelectedConfiguration = config;
                    NavigationManager.SetToMainPage(new AppStartupPage());
                }
            });

            // Puts profile, site, both tokens and the version into an anonymous object, serializes
            // it to JSON and hands it to the platform share sheet.
            ShareCommand = new CustomCommand(async () =>
            {
                var shareObject =
                    new
                    {
                        ProfileId,
                        Token,
                        RefreshToken,
                        SiteId,
                        ApplicationVersion
                    };
                
                // Every backslash is removed from the JSON text before sharing, so escape
                // sequences do not appear in the shared text.
                string shareText = JsonConvert.SerializeObject(shareObject);

                await Share.RequestAsync(new ShareTextRequest
                {
                    Title = "Information",
                    Text = shareText.Replace("\\","")
                });
            });

            // Clears both stored tokens and then restarts from AppStartupPage, which starts it
            // without a valid session.
            ExpireTokenCommand = new CustomCommand(() =>
            {
                LoginProvider.ExpireAuthorizationTokenAndRefreshToken();
                NavigationManager.SetToMainPage(new AppStartupPage());
            });

            ImpersonateCommand = new CustomCommand(async () =>
            {
                // With an empty name, nothing is requested.
                if (!string.IsNullOrEmpty(ImpersonatingUser))
                {
                    var response = await loginService.ImpersonateUser(ImpersonatingUser);
                    // The service call still happens if the current page's BindingContext is not a
                    // BaseViewModel, but then the result is neither shown nor applied.
                    var vm = NavigationManager.GetCurrentPage().BindingContext as BaseViewModel;
                    if (vm != null)
                    {
                        await vm.ControlServiceResult(response, true);

                        // The old session is logged out before the impersonated token is stored.
                        // Then startup runs again with its second argument set to true.
                        if (response.Success && response.Data != null)
                        {
                            await LoginProvider.Logout(true);
                            await LoginProvider.SetToken(response.Data);
                            NavigationManager.SetToMainPage(new AppStartupPage(null, true));
                        }
                    }
                }
            });

            // The command parameter is a fixed string that picks which token to copy and which
            // toast to show. An unknown string or a non-string parameter does nothing.
            CopyToClipboardCommand = new CustomCommand(async e =>
            {
                if (e is string tokenType)
                    switch (tokenType)
                    {
                        case "AccessToken":
                            await Clipboard.SetTextAsync(Token);
                            DialogManager.ShowToast("Access token panoya kopyalandı", TimeSpan.FromSeconds(3), ToastType.Information);
                            break;
                        case "RefreshToken":
                            await Clipboard.SetTextAsync(RefreshToken);
                            DialogManager.ShowToast("Refresh token panoya kopyalandı", TimeSpan.FromSeconds(3), ToastType.Information);
                            break;
                        case "PushNotificationToken":
                            await Clipboard.SetTextAsync(PushNotificationToken);
                            DialogManager.ShowToast("Push notification token panoya kopyalandı", TimeSpan.FromSeconds(3), ToastType.Information);
                            break;
                    }
            });

            // Uses a plain Xamarin.Forms Command, unlike the other commands, and only restarts the
            // startup flow.
            RestartAppCommand = new Command(() => NavigationManager.SetToMainPage(new AppStartupPage()));

            // Blocks the constructor until the local network check finishes, because
            // IsEligibleImpersonate below needs its result.
            var localNetworkTask = Task.Run(async () => await HttpClientExtensions.CheckLocalNetwork());
            localNetworkTask.GetAwaiter().GetResult();
            IsLocalNetwork = localNetworkTask.Result;

            var user = LoginProvider.GetUser();
            // Impersonation needs all of these: a signed-in user, an email ending with a fixed
            // domain suffix (case-insensitive), a user Type of at least 90, and a positive local
            // network check.
            IsEligibleImpersonate = user != null 
                                    && !string.IsNullOrEmpty(user.EmailAddress) 
                                    && user.EmailAddress.EndsWith("company.example", StringComparison.InvariantCultureIgnoreCase)
                                    && user.Type >= 90
                                    && IsLocalNetwork;

            BaseUrl = SettingsManager.BaseUrlType.ToString();
            // Loaded before the PropertyChanged handler is attached, so restoring a saved true
            // value does not start logging or the accelerometer here.
            IsRequestLoggingEnabled = Preferences.Get(CacheKeys.IsRequestLoggingEnabled, false);

            SiteId = LoginProvider.GetCurrentSiteId();
            ProfileId = LoginProvider.GetCurrentProfileId();
            Token = LoginProvider.GetAccessToken();
            RefreshToken = LoginProvider.GetRefreshToken();

            try
            {
                // A missing plugin instance or an empty token shows as "-". Any exception leaves
                // PushNotificationToken at null and is only written to the console.
                PushNotificationToken = CrossFirebasePushNotification.Current != null && !string.IsNullOrEmpty(CrossFirebasePushNotification.Current.Token) ? CrossFirebasePushNotification.Current.Token : "-";
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            ApplicationVersion = SettingsManager.ApplicationVersion;

            // Must be attached before SelectedConfiguration is set on the next line, so the
            // initial selection goes through the handler and marks its entry with IsSelected.
            PropertyChanged += ServiceInfoDto_PropertyChanged;
                
            // Picks the entry whose Key equals the current BaseUrlType. If none matches, the value
            // is null and the handler skips it.
            SelectedConfiguration = Configurations.FirstOrDefault(x => x.Key == (int)SettingsManager.BaseUrlType);
        }

        private void ServiceInfoDto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the two properties that have side effects. Other property changes are
            // ignored.
            if (e.PropertyName == nameof(SelectedConfiguration))
            {
                if (SelectedConfiguration != null)
                {
                    // Sets IsSelected on the new entry but does not clear it on a previously
                    // selected one. ChangeBaseUrl receives the key cast to BaseUrlType, and
                    // BaseUrl is then read back from SettingsManager rather than taken from the
                    // entry's Value.
                    Configurations.FirstOrDefault(c => c.Key == SelectedConfiguration.Key).IsSelected = true;
                    SettingsManager.ChangeBaseUrl((BaseUrlType)SelectedConfiguration.Key);
                    BaseUrl = SettingsManager.BaseUrlType.ToString();
                }
            }
            else if (e.PropertyName == nameof(IsRequestLoggingEnabled))
            {
                try
                {
                    // Turning logging on subscribes the shake handler before starting the sensor,
                    // and turning it off stops the sensor before unsubscribing. Each toggle
                    // changes the subscription once.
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
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                    // An accelerometer failure on an unsupported device lands here. The toggle
                    // value stays as the user set it.
                    DialogManager.ShowToast("Shake does not support on this device.", TimeSpan.FromSeconds(3), ToastType.Information);
                }
            }
        }

        /// <summary>
        /// Opens the request log as a modal from the root on a shake, but only when a main page
        /// exists and no modal is open, so repeated shakes do not stack copies of the page.
        /// </summary>
        private void AccelerometerOnShakeDetected(object sender, EventArgs e)
        {
            if (Application.Current.MainPage != null && !Application.Current.MainPage.Navigation.ModalStack.Any())
                NavigationManager.PushModalToRoot(new RequestLogPage());
        }
    }
}
