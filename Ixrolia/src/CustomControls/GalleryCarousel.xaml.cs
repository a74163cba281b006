/*
 * A modal page that shows a set of images with one of them marked as selected. The constructor
 * clears every image's IsSelected flag, marks the given image and stores it in a two-way bindable
 * property. A tap clears the flags again and closes the modal. When an image finishes loading, its
 * width-to-height ratio is stored on the control, and each later size change uses that ratio to
 * set the height from the width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Forms;
using Ixrolia.Entities;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GalleryCarousel : ContentPage
    {
        public static readonly BindableProperty SelectedImageProperty =
            BindableProperty.Create(
                nameof(SelectedImage),
                typeof(ImageDto),
                typeof(GalleryCarousel),
                null,
                BindingMode.TwoWay);

        public List<ImageDto> ImageItemSource { get; set; }


        public ImageDto SelectedImage { get => (ImageDto)GetValue(SelectedImageProperty); set => SetValue(SelectedImageProperty, value); }

        public GalleryCarousel(
            IEnumerable<ImageDto> images,
            ImageDto selectedImage)
        {
            // ToList makes a new list, but it holds the caller's ImageDto objects, so the flag
            // changes below are visible outside this page.
            ImageItemSource = images.ToList();
            // This must follow the assignment above, because ClearSelectedItem skips its work
            // while ImageItemSource is null.
            ClearSelectedItem();
            selectedImage.IsSelected = true;
            SelectedImage = selectedImage;
            InitializeComponent();
        }

                void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // The flags are reset before closing so the shared objects do not keep this page's
            // selection.
            ClearSelectedItem();
            NavigationManager.PopModal();
        }

        void ClearSelectedItem()
        {
            if (ImageItemSource != null)
            {
                foreach (var imageItem in ImageItemSource)
                {
                    imageItem.IsSelected = false;
                }
            }
        }

        void CachedImage_OnSuccess(System.Object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            var image = sender as CustomCachedImage;
            if (image != null)
            {
                double width = e.ImageInformation.OriginalWidth;
                double height = e.ImageInformation.OriginalHeight;
                // For example, an 800×400 image gives a ratio of 2, so a control 300 wide gets a
                // height of 150.
                Double ratio = width / height;
                image.Ratio = ratio;
                // The control may not be laid out yet (Width 0); in that case the size-changed
                // handler applies the ratio later.
                if (image.Width > 0 && image.Ratio != 0)
                {
                    image.HeightRequest = image.Width / image.Ratio;
                }
            }
        }

        void CachedImage_OnSizeChanged(System.Object sender, System.EventArgs e)
        {
            var image = sender as CustomCachedImage;
            if (image != null)
            {
                if (image.Width > 0 && image.Ratio != 0)
                {
                    image.HeightRequest = image.Width / image.Ratio;
                }
            }
        }

    }
}
