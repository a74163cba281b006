/*
 * Code-behind for a compiled XAML view; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaveSitePopup
    {
        public LeaveSitePopup()
        {
            InitializeComponent();
        }
    }
}
