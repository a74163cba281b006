/*
 * Builds a XAML-compiled page backed by HelpCreatePageViewModel, either with no arguments or with
 * a string id.
 */
using Autofac;
using Ixrolia.Core.Validation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Help
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpCreatePage : Core.View.BaseViewPage
    {
        public HelpCreatePage()
        {
            InitViewModel<HelpCreatePageViewModel>();
            InitializeComponent();
        }
        public HelpCreatePage(string id)
        {
            // An Autofac TypedParameter matches by type, not by name, so the id goes to a string
            // constructor parameter.
            InitViewModel<HelpCreatePageViewModel>(new TypedParameter(typeof(string), id));
            InitializeComponent();
        }
    }
}
