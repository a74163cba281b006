/*
 * Builds a XAML page whose view model receives the given API type and optional application type as
 * Autofac typed parameters.
 */
using Ixrolia.Core.View;
using Ixrolia.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Autofac;

namespace Ixrolia.Modules.Unavailable
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceUnavailablePage : BaseViewPage
    {
        public ServiceUnavailablePage(ApiType apiType, Ixrolia.Entities.ApplicationType? applicationType)
        {
            // Typing the second parameter as the nullable type lets a null application type still
            // match its constructor parameter.
            InitViewModel<ServiceUnavailablePageViewModel>(new TypedParameter(typeof(ApiType), apiType), new TypedParameter(typeof(Ixrolia.Entities.ApplicationType?), applicationType));

            InitializeComponent();
        }
    }
}
