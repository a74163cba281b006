/*
 * Builds the offline pass page with its view model and XAML layout, then makes a tap on the
 * profile name label open the site picker.
 */
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.QrPass {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfflineQrPassPage : BaseViewPage
    {
        public OfflineQrPassPage()  {
            InitViewModel<OfflineQrPassViewModel>();
            InitializeComponent();
            // Named XAML elements are only assigned by InitializeComponent, so the tap handler
            // must be attached after that call.
            label_profileName.GestureRecognizers.Add(new TapGestureRecognizer() {

                Command = new CustomCommand((e) =>
                {
                    picker_siteChange.ClickCommand.Execute(null);
                })
            });
        }
    }
}
