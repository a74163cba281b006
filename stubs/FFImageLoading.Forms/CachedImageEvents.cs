// Stand-in for FFImageLoading.Forms.CachedImageEvents: the Success event's arguments.
using System;
using FFImageLoading.Work;

namespace FFImageLoading.Forms
{
    public class CachedImageEvents
    {
        /// <summary>
        /// Unlike FFImageLoading's SuccessEventArgs, this carries no LoadingResult.
        /// </summary>
        public class SuccessEventArgs : EventArgs
        {
            public SuccessEventArgs(ImageInformation imageInformation)
            {
                ImageInformation = imageInformation;
            }

            public ImageInformation ImageInformation { get; }
        }
    }
}
