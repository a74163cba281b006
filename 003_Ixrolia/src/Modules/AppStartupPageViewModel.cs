using Ixrolia.Entities;
using Ixrolia.Styles.BaseStyle;

namespace Ixrolia.Modules
{
    /// <summary>
    /// The startup screen: a branded splash, or the chosen site's welcome while the app switches
    /// to that site.
    /// </summary>
    public class AppStartupPageViewModel : BaseViewModel
    {
        private readonly SiteItem _selectedSite;
        private readonly bool _isFirstLogin;
        private readonly string _notificationParam;

        public AppStartupPageViewModel(SiteItem selectedSite, bool isFirstLogin, string notificationParam, User user)
        {
            _selectedSite = selectedSite;
            _isFirstLogin = isFirstLogin;
            _notificationParam = notificationParam;
            User = user;
        }

        public User User { get; }

        /// <summary>
        /// Every edition but the main one shows its own logo on a white splash.
        /// </summary>
        public bool IsWhiteLabelApp => App.ResourceManager.GetApplicationType() != ApplicationName.Velledor;

        public bool IsSiteChange => _selectedSite != null;

        public string LogoName => App.ResourceManager.GetLogoName();
    }
}
