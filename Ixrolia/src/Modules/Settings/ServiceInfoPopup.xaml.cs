/*
 * Code-behind for a compiled-XAML content view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Ixrolia.Modules.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceInfoPopup : ContentView
    {
        public ServiceInfoPopup()
        {
            // Builds the controls declared in the XAML; without it the view stays empty.
            InitializeComponent();
        }	}
}
