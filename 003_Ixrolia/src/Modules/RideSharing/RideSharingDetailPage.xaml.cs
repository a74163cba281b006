using Autofac;
using Ixrolia.Core.View;
using Ixrolia.Localize;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.RideSharing.ViewModels;
using Ixrolia.Styles;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingDetailPage : BaseViewPage
    {
        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }
        public RideSharingDetailPage(RideSharingDto rideSharing,bool isUpdate)
        {
            // Sizes are set before InitializeComponent because these properties raise no change
            // notification, so any XAML binding to them reads the values only once, when it loads.
            InitImageDimensions();
            InitViewModel<RideSharingDetailPageViewModel>(
                new TypedParameter(typeof(RideSharingDto), rideSharing),
                new TypedParameter(typeof(bool),isUpdate)
                );
            InitializeComponent();
        }

        public RideSharingDetailPage(string id, bool hasBottomButtonLayout=true)
        {
            InitImageDimensions();
            // The bool here is the bottom-bar flag, while the other constructor passes the update
            // flag in the same bool slot.
            InitViewModel<RideSharingDetailPageViewModel>(
                new TypedParameter(typeof(string), id),
                new TypedParameter(typeof(bool), hasBottomButtonLayout)
            );
            InitializeComponent();
        }
        void InitImageDimensions()
        {
            // For example, a DeviceWidth of 400 gives 320 wide by about 203.9 high.
            ImageWidth = App.DeviceWidth - 80;
            ImageHeight = ImageWidth * 0.6372881355932203;
        }
    }
}
