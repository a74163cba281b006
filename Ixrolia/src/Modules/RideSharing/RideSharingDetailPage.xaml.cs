/*
 * Builds the detail page for one shared ride, whose two templates are made in code: picture cards
 * for a carousel and title/value rows for the ride's conditions. Both constructors set the image
 * size first, then create the view model from typed parameters, then load the XAML. The templates
 * bind the tap command and the image size through the page root, and colors are looked up in the
 * page's resources before the application's.
 */
using Autofac;
using FFImageLoading.Forms;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.RideSharing.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingDetailPage : BaseViewPage
    {
        /// <summary>
        /// Plain auto-properties with no change notification, so bindings only see the values set
        /// in the constructor.
        /// </summary>
        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }

        /// <summary>
        /// The card template of the ride's pictures, for the page's carousel.
        /// </summary>
        public DataTemplate ImageTemplate => CreateImageTemplate();

        /// <summary>
        /// The row template of the ride's conditions.
        /// </summary>
        public DataTemplate RideConditionTemplate => CreateRideConditionTemplate();

        public RideSharingDetailPage(RideSharingDto rideSharing,bool isUpdate)
        {
            // Runs before InitializeComponent so that anything bound to ImageWidth or ImageHeight
            // while the XAML loads reads the computed size.
            InitImageDimensions();
            // TypedParameter matches by type, so the dto and the bool reach the view model
            // constructor parameters of those types.
            InitViewModel<RideSharingDetailPageViewModel>(
                new TypedParameter(typeof(RideSharingDto), rideSharing),
                new TypedParameter(typeof(bool),isUpdate)
                );
            InitializeComponent();
        }

        /// <summary>
        /// Loads the ride by id instead of from a dto; hasBottomButtonLayout defaults to true and
        /// fills the same bool slot as isUpdate in the other constructor.
        /// </summary>
        public RideSharingDetailPage(string id, bool hasBottomButtonLayout=true)
        {
            InitImageDimensions();
            InitViewModel<RideSharingDetailPageViewModel>(
                new TypedParameter(typeof(string), id),
                new TypedParameter(typeof(bool), hasBottomButtonLayout)
            );
            InitializeComponent();
        }
        void InitImageDimensions()
        {
            // Leaves 80 units of the device width as margin, and the height is a fixed fraction of
            // that width: a 360-wide device gives 280 wide and about 178.4 high.
            ImageWidth = App.DeviceWidth - 80;
            ImageHeight = ImageWidth * 0.6372881355932203;
        }

        private DataTemplate CreateRideConditionTemplate()
        {
            // Each item is a horizontal row with the title pushed left and the value pushed right,
            // followed by a 1-unit separator line.
            return new DataTemplate(() =>
            {
                // Zero spacing keeps the separator directly under the row.
                var container = new StackLayout
                {
                    Spacing = 0
                };

                var row = new StackLayout
                {
                    Margin = new Thickness(20),
                    Orientation = StackOrientation.Horizontal
                };

                var titleLabel = new Label14
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = FindColorResource("LightTextColor"),
                    VerticalOptions = LayoutOptions.Center
                };
                titleLabel.SetBinding(Label.TextProperty, nameof(RideConditionDto.Title));
                row.Children.Add(titleLabel);

                var valueLabel = new Label14Bold
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                valueLabel.SetBinding(Label.TextProperty, nameof(RideConditionDto.Value));
                row.Children.Add(valueLabel);

                container.Children.Add(row);

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    Color = FindColorResource("SeparatorColor")
                };
                container.Children.Add(separator);

                return container;
            });
        }

        /// <summary>
        /// Unlike TryFindResource, this has no fallback value: a key absent from the page is read
        /// from the application resources by indexer, and that lookup fails if the key is missing
        /// there too.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }

        private DataTemplate CreateImageTemplate()
        {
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

            // The background is only set when the resource exists anywhere; otherwise the frame
            // keeps its default color.
            if (TryFindResource("LightGray", out var lightGray))
                frame.BackgroundColor = (Color)lightGray;

            var tap = new TapGestureRecognizer();
            // The item's BindingContext is the picture itself, so the command is reached through
            // the page root's BindingContext, and "." passes the tapped picture as the parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.ImagePreviewCommand", source: RideSharingDetailPageRoot));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            frame.GestureRecognizers.Add(tap);

            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill
            };
            // Height and width follow the image size the page root computes, so every tile has
            // that size; AspectFill crops the photo rather than letting it distort.
            image.SetBinding(VisualElement.HeightRequestProperty,
                new Binding("ImageHeight", source: RideSharingDetailPageRoot));
            // Each tile loads the picture from the item's Url.
            image.SetBinding(CachedImage.SourceProperty, new Binding(nameof(ImageDto.Url)));
            image.SetBinding(VisualElement.WidthRequestProperty,
                new Binding("ImageWidth", source: RideSharingDetailPageRoot));

            frame.Content = image;
            return frame;
        }

        /// <summary>
        /// Searches the page resources, then the application resources, and reports false with a
        /// null value when neither has the key.
        /// </summary>
        private bool TryFindResource(string key, out object value)
        {
            if (Resources != null && Resources.TryGetValue(key, out value))
                return true;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return true;

            value = null;
            return false;
        }
    }
}
