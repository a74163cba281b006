using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Core.View;
using Xamarin.Essentials;
using Ixrolia.Entities;
using Xamarin.Forms.Internals;
using FFImageLoading.Forms;
using Color = Xamarin.Forms.Color;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingDetailPage : BaseViewPage
    {
        private DataTemplate CreateImageTemplate()
        {
            // The template calls CreateImageItem once per item, so each tile gets its own Frame,
            // gesture and image; sharing one view instance across items would not work.
            return new DataTemplate(CreateImageItem);
        }

        private object CreateImageItem()
        {
            var frame = new Frame
            {
                Margin = new Thickness(10, 0, 40, 0),
                Padding = new Thickness(0),
                CornerRadius = 6f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.Center
            };

            // If the key is missing, the frame keeps its default background rather than throwing.
            if (TryFindResource("LightGray", out var lightGray))
                frame.BackgroundColor = (Color)lightGray;

            var tap = new TapGestureRecognizer();
            // Each item's BindingContext is an ImageDto, so the command is read from the page
            // root's BindingContext while the tapped item itself is the parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.ImagePreviewCommand", source: RideSharingDetailPageRoot));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            frame.GestureRecognizers.Add(tap);

            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill
            };
            // Height and width follow the page root, so every tile is sized to the page;
            // AspectFill crops the photo rather than letting it distort.
            image.SetBinding(VisualElement.HeightRequestProperty,
                new Binding("Height", source: RideSharingDetailPageRoot));
            image.SetBinding(CachedImage.SourceProperty, new Binding(nameof(ImageDto.Url)));
            image.SetBinding(VisualElement.WidthRequestProperty,
                new Binding("Width", source: RideSharingDetailPageRoot));

            frame.Content = image;
            return frame;
        }

        private bool TryFindResource(string key, out object value)
        {
            // Page resources are checked before application resources, so a page-level "LightGray"
            // overrides the app-wide one.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return true;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return true;

            value = null;
            return false;
        }
    }
}
