using System.Collections.Generic;
using System.Windows.Input;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Unavailable
{
    /// <summary>
    /// Shown while an API is under maintenance; trying again restarts the app from its startup
    /// page, which checks the API anew.
    /// </summary>
    public class ServiceUnavailablePageViewModel : BaseViewModel
    {
        public ServiceUnavailablePageViewModel(ApiType apiType, ApplicationType? applicationType)
        {
            ApiType = apiType;
            ApplicationType = applicationType;
            CheckApiCommand = new CustomCommand(() => NavigationManager.SetToMainPage(new AppStartupPage()));
            SiteChangeCommand = new CustomCommand(site => NavigationManager.SetToMainPage(new AppStartupPage(site as SiteItem)));
        }

        public ApiType ApiType { get; }

        public ApplicationType? ApplicationType { get; }

        public string Description => AppResources.VelledorInfrastructureUpdated;

        public User User { get; set; }

        public List<SiteItem> Sites { get; set; } = new List<SiteItem>();

        public SiteItem SelectedSite { get; set; }

        public bool HasMultipleSite => Sites.Count > 1;

        public ICommand CheckApiCommand { get; }

        public ICommand SiteChangeCommand { get; }
    }
}
