/*
 * Builds the page by loading its compiled XAML markup when constructed.
 */
using Ixrolia.Core;
using Ixrolia.Core.Components;
using Ixrolia.Core.View;
using Ixrolia.Modules.RideSharing.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingDetailPage : BaseViewPage
    {
        public RideSharingDetailPage()
        {
            // Loads the markup and assigns named elements, so they stay null before this call.
            InitializeComponent();
        }
    }
}
