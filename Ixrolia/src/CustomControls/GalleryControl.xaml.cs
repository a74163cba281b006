/*
 * Displays a bound collection of ImageDto items and exposes three commands: one opens a carousel
 * on a tapped image, one adds photos picked through the camera manager, and one removes an image
 * by URL. The constructor resolves the camera manager from the container and builds the commands
 * before loading the XAML. Adding requires the bound source to be an ObservableRangeCollection,
 * and removing requires an ICollection; with any other source those commands do nothing. Changes
 * to the collection are posted to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using MvvmHelpers;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Utility;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GalleryControl : ContentView
    {
        /// <summary>
        /// Resolved once in the constructor and used only by the take-photo command.
        /// </summary>
        private readonly ICameraManager CameraManager;

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(GalleryControl), null, BindingMode.TwoWay);
        public System.Collections.IEnumerable ItemsSource { get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }

        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(GalleryControl), default(bool), BindingMode.TwoWay);
        public bool IsEditable { get { return (bool)GetValue(IsEditableProperty); } set { SetValue(IsEditableProperty, value); } }

        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(GalleryControl), AppResources.AddPhoto, BindingMode.TwoWay);
        public string ButtonText { get { return (string)GetValue(ButtonTextProperty); } set { SetValue(ButtonTextProperty, value); } }

        public System.Windows.Input.ICommand SelectImageCommand { get; set; }
        public System.Windows.Input.ICommand TakePhotoCommand { get; set; }
        public System.Windows.Input.ICommand RemovePhotoCommand { get; set; }

        public GalleryControl()
        {
            CameraManager = IOC.AppContainer.Instance.Resolve<ICameraManager>();
            // Commands are built before InitializeComponent so XAML bindings read them already
            // set; these are plain properties that raise no change notice.
            InitCommands();
            InitializeComponent();
        }


        private void InitCommands()
        {
            SelectImageCommand = new CustomCommand((e) =>
            {
                // The carousel opens only when the argument is an ImageDto and the source
                // implements IEnumerable<ImageDto>.
                if (e is ImageDto image && ItemsSource is IEnumerable<ImageDto> itemsSource)
                {
                    NavigationManager.PushModalToRoot(new GalleryCarousel(itemsSource, image));
                }
            });

            TakePhotoCommand = new CustomCommand(async (e) =>
            {
                if (ItemsSource != null && ItemsSource is ObservableRangeCollection<ImageDto> itemsSource)
                {
                    // Caps the total at 10 images, so the request is 10 minus the current count.
                    // With 3 items it asks for 7; with 9 or 10 items it asks for 1.
                    int maxImageCount = (itemsSource.Count > 8) ? 1 : (10 - (itemsSource.Count));
                    var selectedMediaFiles = await CameraManager.SelectAction(maxImageCount);
                    if (selectedMediaFiles != null && selectedMediaFiles.Any())
                    {
                        // Guards totals above 10; with 10 items and 1 selection, 11 exceeds 10, so
                        // the warning is shown and nothing is added.
                        if (!(selectedMediaFiles.Count + itemsSource.Count > 10))
                        {
                            // The projection is lazy, so ImageDto objects are created when
                            // AddRange enumerates it on the main thread.
                            var imageFiles = selectedMediaFiles.Select(x => { return new ImageDto { Url = x.Path, MediaFile = x }; });
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                try
                                {
                                    if (imageFiles != null)
                                    {
                                        itemsSource.AddRange(imageFiles);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Failures while adding are only written to the console; the
                                    // user is not told.
                                    Console.WriteLine(ex);
                                };
                            });
                        }
                        else
                        {
                            await DialogManager.ShowInformationPopup(DialogType.Warning, AppResources.AddMax10Photos);
                        }
                    }
                }
            });

            RemovePhotoCommand = new CustomCommand((e) =>
            {
                // Needs a non-empty URL string as the argument; only the first image with that
                // exact Url is removed.
                if (ItemsSource is ICollection<ImageDto> images && e is string imageUrl && !string.IsNullOrEmpty(imageUrl))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        var image = images.FirstOrDefault(x => x.Url == imageUrl);
                        if (image != null)
                            images.Remove(image);
                    });
                }
            });
        }
    }
}
