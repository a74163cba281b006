// Stand-in for Plugin.Media's IMedia and the options it takes: only what the app calls.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Plugin.Media's IMedia also has Initialize and the IsPickPhotoSupported and
    /// IsTakePhotoSupported checks, which this interface does not declare.
    /// </summary>
    public interface IMedia
    {
        bool IsCameraAvailable { get; }

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default);

        Task<List<MediaFile>> PickPhotosAsync(PickMediaOptions options = null, MultiPickerOptions pickerOptions = null, CancellationToken token = default);
    }

    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full
    }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class MultiPickerOptions
    {
        public int MaximumImagesCount { get; set; } = 10;
    }
}
