using Autofac;
using Ixrolia.Core.Navigation;
using Ixrolia.Core.View;
using Ixrolia.Modules.Ad.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ad
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdPreviewPage : BaseViewPage
    {

        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }

        public AdPreviewPage(AdDto adDetail, bool isUpdate)
        {
            // Sizes are set before InitializeComponent so XAML bindings read them on first load,
            // as these properties raise no change notification.
            InitImageDimensions();
            // Parameters are matched by type, so the bool fills whichever constructor argument
            // takes a bool.
            this.InitViewModel<AdPreviewPageViewModel>(new TypedParameter(typeof(AdDto), adDetail), new TypedParameter(typeof(bool), isUpdate));
            InitializeComponent();

        }

        public AdPreviewPage(string id, bool hasBottomButtonLayout = true)
        {
            InitImageDimensions();
            this.InitViewModel<AdPreviewPageViewModel>(new TypedParameter(typeof(string), id), new TypedParameter(typeof(bool), hasBottomButtonLayout));
            InitializeComponent();
        }

        void InitImageDimensions()
        {
            // The double cast keeps 188 / 295 from being integer division, which would give 0;
            // e.g. a device width of 375 gives 295 wide by 188 high.
            double ratio = (double)188 / 295;
            ImageWidth = App.DeviceWidth - 80;
            ImageHeight = ImageWidth * ratio;
        }
    }
}
