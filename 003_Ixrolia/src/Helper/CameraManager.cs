using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Globalization;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Ixrolia.Helper
{
    /// <summary>
    /// Asks whether to take a photo, pick photos from the gallery or (when the caller allows it)
    /// remove the photo, and gives the photos taken or picked; null when none.
    /// </summary>
    public class CameraManager : ICameraManager
    {
        public async Task<List<MediaFile>> SelectAction(int maxImageCount = 10, Action removePhotoAction = null)
        {
            var actions = new List<string> { AppResources.TakePhoto, AppResources.SelectFromGallery };
            if (removePhotoAction != null)
                actions.Add(AppResources.RemovePhoto);

            var action = await Application.Current.MainPage.DisplayActionSheet(AppResources.SelectPhoto, AppResources.Cancel, null, actions.ToArray());
            await CrossMedia.Current.Initialize();

            if (action == AppResources.TakePhoto)
            {
                var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions());
                return photo == null ? null : new List<MediaFile> { photo };
            }
            if (action == AppResources.SelectFromGallery)
                return await CrossMedia.Current.PickPhotosAsync(new PickMediaOptions(), new MultiPickerOptions { MaximumImagesCount = maxImageCount });
            if (action == AppResources.RemovePhoto)
                removePhotoAction();
            return null;
        }
    }
}
