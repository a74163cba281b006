/*
 * Shows an error page through a not-found template with localized title and retry text, a fixed
 * image and the caller's detail; retrying restarts from a new startup page.
 */
using Ixrolia.Core.View;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules
{
    public partial class GlobalExceptionPage : BaseViewPage
    {
        public GlobalExceptionPage(string detailText)
        {
            // Must run first, since it creates notFoundTemplate from the XAML before the lines
            // below set its properties.
            InitializeComponent();

            notFoundTemplate.TitleText = Globalization.AppResources.Locale.AnErrorOccurredLocale;
            notFoundTemplate.SvgName = "NotFound.GlobalExceptionNotFound.svg";

            notFoundTemplate.ButtonText = Globalization.AppResources.Locale.RetryLocale;

            notFoundTemplate.DetailText = detailText;

            notFoundTemplate.NotFoundCommand = new CustomCommand(() =>
            {
                NavigationManager.SetToMainPage(new AppStartupPage());
            });
        }
    }
}
