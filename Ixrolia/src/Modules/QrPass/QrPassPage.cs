/*
 * Shows a QR pass for the chosen site in a square barcode view sized from the device width, and
 * drives the screen to full brightness while the page is visible. The constructor builds the view
 * model around the site before the XAML loads, and the appearing and disappearing handlers save
 * and restore the brightness as a pair.
 */
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.DependencyServices;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Common;

namespace Ixrolia.Modules.QrPass
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrPassPage : BaseViewPage
    {
        private double? CurrentBrightness { get; set; }
        private readonly IBrightnessService BrightnessService;

        public QrPassPage(Entities.SiteItem selectedSite)
        {
            BrightnessService = DependencyService.Resolve<IBrightnessService>();
            // Autofac hands the site to the view model's constructor as a typed parameter.
            InitViewModel<QrPassViewModel>(new TypedParameter(typeof(Entities.SiteItem), selectedSite));
            InitializeComponent();

            // The side is the device width less 118, so a width of 375 gives a 257 square.
            var barcodeViewWidth = App.DeviceWidth - 118;
            barcode_view.WidthRequest = barcodeViewWidth;
            barcode_view.HeightRequest = barcodeViewWidth;
            if (Device.RuntimePlatform == Device.iOS)
            {
                barcode_view.BarcodeOptions = new EncodingOptions
                {
                    Width = (int)barcodeViewWidth,
                    Height = (int)barcodeViewWidth,
                };
            }
            else
            {
                // Outside iOS the bitmap size is passed through DoubleDpToPixel rather than used
                // as is.
                barcode_view.BarcodeOptions = new EncodingOptions
                {
                    Width = (int)barcodeViewWidth.DoubleDpToPixel(),
                    Height = (int)barcodeViewWidth.DoubleDpToPixel(),
                };
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            CurrentBrightness = BrightnessService?.GetBrightness();
            BrightnessService?.SetBrightness(1.0);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Nothing is restored when no brightness was saved, such as when the service is null.
            if (CurrentBrightness.HasValue)
            {
                BrightnessService?.SetBrightness(CurrentBrightness.Value);
            }
        }
    }
}
