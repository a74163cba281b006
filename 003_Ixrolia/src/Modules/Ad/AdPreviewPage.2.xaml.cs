using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Entities;

namespace Ixrolia.Modules.Ad
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdPreviewPage : Ixrolia.Core.View.BaseViewPage
    {
        bool HasInitialized { get; set; }
        public AdPreviewPage()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Builds the card template for each ad picture: a rounded, clipped frame holding an image
        /// whose size comes from the page rather than the item.
        /// </summary>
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
                // The command is bound through the page, because inside the template the binding
                // context is the picture item, not the page's view model.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ImagePreviewCommand", source: this));
                // Passes the tapped picture item itself as the parameter, so the preview command
                // knows which picture to open.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tap);

                var image = new CachedImage { Aspect = Aspect.AspectFill };
                // Height and width bind to the page, so every card follows one page-set size and
                // updates when it changes.
                image.SetBinding(VisualElement.HeightRequestProperty, new Binding("ImageHeight", source: this));
                image.SetBinding(CachedImage.SourceProperty, new Binding("Url"));
                image.SetBinding(VisualElement.WidthRequestProperty, new Binding("ImageWidth", source: this));

                frame.Content = image;
                return frame;
            });
        }
    }
}
