using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.Modules.BreastScreening;
using Ixrolia.Core.Providers;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Entities.Actions;
using Ixrolia.Modules.Home;
using Ixrolia.Resources;
using Ixrolia.Services.Logging;
using Ixrolia.Services.SiteLoadingModal;
using Ixrolia.Services.Team;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        private Event nextStep;
        private int configCount;
        private readonly IActionsProvider provider;
        private readonly string buttonText;
        private IEnumerable<SiteItem> list;

        public RegisterMatchedSitePage(
            IEnumerable<SiteItem> list,
            IActionsProvider provider,
            string buttonText)
        {
            this.list = list;
            InitializeComponent();

            // Builds a two-level list: one entry per distinct site name, in first-seen order, each
            // holding profile entries of (profile name, matching items). A null item or null site
            // name falls under the null-named site. The inner step makes one profile entry per
            // distinct profile name, in first-seen order, so items sharing a profile share one entry.
            siteList.ItemsSource = list.Select(b => b?.SiteName).Distinct()
               .Select((first, i) => new { List = list.Where(b => b?.SiteName == first), Index = i })
               .Select(group => new Tuple<string, IEnumerable<object>>(group.List?.FirstOrDefault()?.SiteName, group.List.Select(b => b?.ProfileName).Distinct().Select((first, i) => new
               {
                   List = group.List.Where(b => b?.ProfileName == first),
                   Index = i
               }).Select(profileGroup => new Tuple<string, IEnumerable<object>>(profileGroup.List?.FirstOrDefault()?.ProfileName, profileGroup.List.OfType<object>()))));
            this.provider = provider;
            this.buttonText = buttonText;
            // The caption comes only from the caller; the page sets no default.
            crossProviderButton.Text = buttonText;
        }
    }
}
