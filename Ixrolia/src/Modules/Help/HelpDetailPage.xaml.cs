/*
 * Shows one help item: the page passes its id and bottom-button flag to its view model, then loads
 * its compiled XAML layout.
 */
using Autofac;
using Autofac.Core;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Help
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpDetailPage : BaseViewPage
    {
        public HelpDetailPage(string externalId, bool hasBottomButtonLayout = true)
        {
            // Autofac's TypedParameter matches by type, so the string and the bool each go to the
            // view model's constructor parameter of that type.
            this.InitViewModel<HelpDetailPageViewModel>(
                parameters: new Parameter[]{
                    new TypedParameter(typeof(string), externalId),
                    new TypedParameter(typeof(bool), hasBottomButtonLayout),
                }
            );
            InitializeComponent();
        }
    }
}
