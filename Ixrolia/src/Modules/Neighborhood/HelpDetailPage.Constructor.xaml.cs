/*
 * Gives the partial page a parameterless constructor that only loads its compiled XAML layout.
 */
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Neighborhood
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpDetailPage : Core.View.BaseViewPage
    {
        public HelpDetailPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();

        }
    }
}
