// Stand-in for Plugin.Media's CrossMedia: this device has no camera; picking photos gives the files put in the device folder's Pictures folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new DeviceMedia();
    }

    class DeviceMedia : IMedia
    {
        public bool IsCameraAvailable => false;

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default)
            => throw new NotSupportedException("This device has no camera.");

        /// <summary>
        /// The files of IXROLIA_DEVICE_DIR (else ixrolia-device in the temp folder)/Pictures by name, at most MaximumImagesCount.
        /// </summary>
        public Task<List<MediaFile>> PickPhotosAsync(PickMediaOptions options = null, MultiPickerOptions pickerOptions = null, CancellationToken token = default)
        {
            var deviceDirectory = Environment.GetEnvironmentVariable("IXROLIA_DEVICE_DIR");
            var pictures = Path.Combine(string.IsNullOrEmpty(deviceDirectory) ? Path.Combine(Path.GetTempPath(), "ixrolia-device") : deviceDirectory, "Pictures");
            var files = Directory.Exists(pictures) ? Directory.GetFiles(pictures).OrderBy(x => x).ToList() : new List<string>();
            if (pickerOptions != null && pickerOptions.MaximumImagesCount > 0)
                files = files.Take(pickerOptions.MaximumImagesCount).ToList();
            return Task.FromResult(files.Select(x => new MediaFile(x)).ToList());
        }
    }
}
