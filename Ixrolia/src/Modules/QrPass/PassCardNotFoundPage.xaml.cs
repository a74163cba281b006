/*
 * Defines a page that creates its view model and an XAML layout, with a view model whose close
 * command dismisses the current modal page.
 */
using System.Windows.Input;
using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.QrPass
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PassCardNotFoundPage : BaseViewPage
    {
        public PassCardNotFoundPage()
        {
            // The view model is created before InitializeComponent runs, so it already exists when
            // the XAML loads.
            this.InitViewModel<PassCardNotFoundViewModel>();
            InitializeComponent();
        }
    }

    public class PassCardNotFoundViewModel : BaseViewModel
    {
        public ICommand CloseCommand { get; set; }

        public PassCardNotFoundViewModel()
        {
            // Builds the command when the view model is constructed.
            Init();
        }

        public override void Init() => InitCommands();

        /// <summary>
        /// Passes PopModal as the action that the close command runs.
        /// </summary>
        protected override void InitCommands() => CloseCommand = new CustomCommand(NavigationManager.PopModal);
    }
}
