/*
 * Builds an ad preview page whose carousel pictures are sized from the device width, with its view
 * model created through the dependency container from typed parameters. Image sizes are computed
 * before InitializeComponent, so the bindings find set values. Each picture card binds its size to
 * the page and sends taps to the view model's preview command.
 */
using Autofac;
using FFImageLoading.Forms;
using Ixrolia.Core.View;
using Ixrolia.Modules.Ad.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ad
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdPreviewPage : BaseViewPage
    {
        bool HasInitialized { get; set; }

        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }

        /// <summary>
        /// The card template of the ad's pictures, for the page's carousel.
        /// </summary>
        public DataTemplate ImageTemplate => CreateImageTemplate();

        public AdPreviewPage()
        {
            InitializeComponent ();
        }

        public AdPreviewPage(AdDto adDetail, bool isUpdate)
        {
            InitImageDimensions();
            // The container matches these parameters by type, so the AdDto and the bool reach the
            // view model's constructor by their types.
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
            // Keeps a 295:188 width-to-height shape. For example, a device 400 wide gives a width
            // of 320 and a height of about 203.9. The 80 subtracted equals the frame's 40-unit
            // margins on the left and the right.
            double ratio = (double)188 / 295;
            ImageWidth = App.DeviceWidth - 80;
            ImageHeight = ImageWidth * ratio;
        }

        DataTemplate CreateImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var frame = new Frame
                {
                    Margin = new Thickness(40, 0),
                    Padding = new Thickness(0),
                    CornerRadius = 6,
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.Fill,
                    IsClippedToBounds = true,
                    VerticalOptions = LayoutOptions.Center
                };
                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "LightGray");

                var tap = new TapGestureRecognizer();
                // The source is the page, so the command comes from the page's binding context,
                // while "." passes the tapped picture item as the parameter.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ImagePreviewCommand", source: this));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tap);

                var image = new CachedImage { Aspect = Aspect.AspectFill };
                image.SetBinding(VisualElement.HeightRequestProperty, new Binding("ImageHeight", source: this));
                // The Url comes from each carousel item, not from the page.
                image.SetBinding(CachedImage.SourceProperty, new Binding("Url"));
                image.SetBinding(VisualElement.WidthRequestProperty, new Binding("ImageWidth", source: this));

                frame.Content = image;
                return frame;
            });
        }
    }
}
