/*
 * Code-behind constructor for a XAML-compiled page derived from BaseViewPage; it only builds the
 * markup's visual tree.
 */
using Ixrolia.Core.Application;
using Ixrolia.Core.Constant;
using Ixrolia.Core.EventProvider;
using Ixrolia.Entities;
using Ixrolia.Entities.Resource;
using Ixrolia.Globalization;
using Ixrolia.Helpers;
using Ixrolia.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.View.Common.Popup;
using Ixrolia.Modules.Fault;
using Ixrolia.Core.Helpers;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : Core.View.BaseViewPage
    {
        public RegisterMatchedSitePage()
        {
            // Loads the compiled XAML; elements named in markup stay null until this returns, so
            // code using them must come after.
            InitializeComponent();
        }
    }
}
