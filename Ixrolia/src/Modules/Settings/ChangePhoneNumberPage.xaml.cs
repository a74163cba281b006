/*
 * Sets up a Xamarin.Forms settings page, building its view model with the optional id and return
 * page type before loading the compiled XAML.
 */
using Ixrolia.Core.View;
using Ixrolia.Globalization;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePhoneNumberPage : BaseViewPage
    {
        public ChangePhoneNumberPage(int? id, System.Type returnPageType)
        {
            // Autofac TypedParameter matches by declared type, so a null id still binds to an int?
            // constructor parameter.
            InitViewModel<ChangePhoneNumberPageViewModel>(
                new Autofac.TypedParameter(typeof(int?), id),
                new Autofac.TypedParameter(typeof(System.Type), returnPageType));

            InitializeComponent();
        }
    }
}
