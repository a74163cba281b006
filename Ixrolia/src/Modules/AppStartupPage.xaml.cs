/*
 * Creates the startup page's view model from Autofac named parameters carrying the optional site,
 * first-login flag, notification parameter and user, then loads the compiled XAML layout.
 */
using Autofac;
using Autofac.Core;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Modules;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppStartupPage : BaseViewPage
    {
        public AppStartupPage(SiteItem selectedSite = null, bool isFirstLogin = false, string notificationParam = null, User user = null)
        {
            // Autofac matches each NamedParameter to a constructor parameter by its name string,
            // so renaming one side breaks the match.
            InitViewModel<AppStartupPageViewModel>(new Parameter[]
            {
                new NamedParameter("selectedSite", selectedSite),
                new NamedParameter("isFirstLogin", isFirstLogin),
                new NamedParameter("notificationParam", notificationParam),
                new NamedParameter("user", user)
            });
            InitializeComponent();
        }
    }
}
