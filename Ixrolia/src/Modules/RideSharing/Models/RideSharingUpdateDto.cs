using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Ixrolia.Entities;

namespace Ixrolia.Modules.RideSharing.Models
{
    /// <summary>
    /// An edit of a ride offer; it sends the kept images by name next to any new uploads. It names
    /// IImagePost again, so the request helper (which sends any IImagePost) calls its own form.
    /// </summary>
    public class RideSharingUpdateDto: RideSharingPostDto, IImagePost
    {
        public IList<string> CurrentImages { get; set; }

        /// <summary>
        /// This hides the base method rather than overriding it, so a call through a
        /// RideSharingPostDto reference leaves CurrentImages out.
        /// </summary>
        public new MultipartFormDataContent ToMultipartFormDataContent()
        {
            var multiPartContent = base.ToMultipartFormDataContent();
            if (CurrentImages != null && CurrentImages.Any())
            {
                // Each kept image is added as a repeated "CurrentImages" part, giving the server a
                // list.
                foreach (var currentImage in CurrentImages)
                    multiPartContent.Add(new StringContent(currentImage, Encoding.UTF8, "application/json"),
                        "CurrentImages");
            }

            return multiPartContent;
        }
    }
}
