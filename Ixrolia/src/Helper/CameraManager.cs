/*
 * Turns a callback-based bottom sheet into an awaitable. SelectAction builds the option list,
 * shows the sheet and returns a TaskCompletionSource's task, which either the item callback or the
 * close callback completes. TakePhoto checks for a camera first and wraps a single shot in a list,
 * so both photo paths return the same shape.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Globalization;
using Ixrolia.Styles.Utility;
using Ixrolia.Utility;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace Ixrolia.Helper
{
    /// <summary>
    /// Asks in a bottom sheet whether to take a photo or pick from the gallery (or remove the
    /// photo, when a remove action is given) and gives the photos taken or picked; null when the
    /// sheet is closed or nothing was got.
    /// </summary>
    public class CameraManager : ICameraManager
    {
        public Task<List<MediaFile>> SelectAction(int maxImageCount = 10, Action removePhotoAction = null)
        {
            var result = new TaskCompletionSource<List<MediaFile>>();
            var takePhoto = new DialogSource { Text1 = AppResources.TakePhoto };
            var selectFromGallery = new DialogSource { Text1 = AppResources.SelectFromGallery };
            var actions = new List<DialogSource> { takePhoto, selectFromGallery };
            if (removePhotoAction != null)
                actions.Add(new DialogSource { Text1 = AppResources.RemovePhoto });

            // Set before any await in the select callback, so a close callback that runs after a
            // pick doesn't complete the task with null before the photo arrives.
            var isSelected = false;
            DialogManager.ShowBottomSheet(actions, AppResources.SelectPhoto, nameof(DialogSource.Text1), null, async item =>
            {
                isSelected = true;
                try
                {
                    // Items are matched by reference to the two DialogSource objects above, so any
                    // other item, here only the remove entry, falls to the last branch.
                    if (item == takePhoto)
                        result.TrySetResult(await TakePhoto());
                    else if (item == selectFromGallery)
                        result.TrySetResult(await CrossMedia.Current.PickPhotosAsync(new PickMediaOptions { PhotoSize = PhotoSize.Medium }, new MultiPickerOptions { MaximumImagesCount = maxImageCount }));
                    else
                    {
                        removePhotoAction();
                        result.TrySetResult(null);
                    }
                }
                catch (Exception e)
                {
                    // A failure from the media plugin or the remove action is logged and reported
                    // to the caller as null instead of faulting the task.
                    Console.WriteLine(e);
                    result.TrySetResult(null);
                }
            }, () =>
            {
                if (!isSelected)
                    result.TrySetResult(null);
            });
            return result.Task;
        }

        private static async Task<List<MediaFile>> TakePhoto()
        {
            if (!CrossMedia.Current.IsCameraAvailable)
            {
                await DialogManager.ShowInformationPopup(DialogType.Warning, AppResources.CannotAccessedCamera);
                return null;
            }

            var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { PhotoSize = PhotoSize.Medium });
            return photo == null ? null : new List<MediaFile> { photo };
        }
    }
}
