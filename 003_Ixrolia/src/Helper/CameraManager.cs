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
    /// Asks whether to take a photo, choose from the gallery or, when the caller can, remove the
    /// photo; gives the photos taken or chosen, or null.
    /// </summary>
    public class CameraManager : ICameraManager
    {
        public async Task<List<MediaFile>> SelectAction(int maxImageCount = 10, Action removePhotoAction = null)
        {
            var actions = new List<string> { AppResources.TakePhoto, AppResources.SelectFromGallery };
            if (removePhotoAction != null)
                actions.Add(AppResources.RemovePhoto);

            var action = await Application.Current.MainPage.DisplayActionSheet(null, AppResources.Cancel, null, actions.ToArray());
            await CrossMedia.Current.Initialize();

            if (action == AppResources.TakePhoto)
                return await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions()) is MediaFile photo ? new List<MediaFile> { photo } : null;
            if (action == AppResources.SelectFromGallery)
                return await CrossMedia.Current.PickPhotosAsync(new PickMediaOptions(), new MultiPickerOptions { MaximumImagesCount = maxImageCount });
            if (action == AppResources.RemovePhoto)
                removePhotoAction();
            return null;
        }
    }
}
