/*
 * Builds the page from its compiled XAML, then gives the root element the shared content gradient
 * as its background.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;
using Ixrolia.Entities;
using Ixrolia.Common;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        public RegisterMatchedSitePage()
        {
            InitializeComponent();

            // This has to run after InitializeComponent, which creates the XAML-named
            // RegisterMatchedSiteRoot; before that call the field is null.
            RegisterMatchedSiteRoot.BackgroundGradientColorStack = Helper.ContentGradient;
        }
    }
}
