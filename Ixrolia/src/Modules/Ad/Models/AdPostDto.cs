using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Ixrolia.Entities;
using MvvmHelpers;

namespace Ixrolia.Modules.Ad.Models
{
    /// <summary>
    /// A new ad as it is sent: a multipart form of named text parts and the picked photos as
    /// "images", as RideSharingPostDto sends a ride.
    /// </summary>
    public class AdPostDto : IImagePost
    {
        public string Title { get; set; }
        public int Category { get; set; }
        public int SalesType { get; set; }
        public string Description { get; set; }
        public bool IsFree { get; set; }
        public decimal Price { get; set; }
        public int? LocationId { get; set; }
        public bool ShowContactInfo { get; set; }
        public string OwnerUserName { get; set; }
        public string OwnerPhoneNumber { get; set; }
        public ObservableRangeCollection<ImageDto> Images { get; set; }

        public virtual MultipartFormDataContent ToMultipartFormDataContent()
        {
            var content = new MultipartFormDataContent();
            void Add(string name, object value)
            {
                if (value != null)
                    content.Add(new StringContent(string.Format(CultureInfo.InvariantCulture, "{0}", value), Encoding.UTF8, "application/json"), name);
            }

            Add(nameof(Title), Title);
            Add(nameof(Category), Category);
            Add(nameof(SalesType), SalesType);
            Add(nameof(Description), Description);
            Add(nameof(IsFree), IsFree);
            Add(nameof(Price), Price);
            Add(nameof(LocationId), LocationId);
            Add(nameof(ShowContactInfo), ShowContactInfo);
            Add(nameof(OwnerUserName), OwnerUserName);
            Add(nameof(OwnerPhoneNumber), OwnerPhoneNumber);

            // Only photos picked on the device are uploaded; the ones the ad already has are named
            // by AdUpdateDto.
            foreach (var mediaFile in (Images ?? Enumerable.Empty<ImageDto>()).Where(x => x.MediaFile != null).Select(x => x.MediaFile))
                content.Add(new StreamContent(mediaFile.GetStream()), "images", Path.GetFileName(mediaFile.Path));

            return content;
        }
    }

    /// <summary>
    /// An edited ad: besides the new photos, the urls of the photos it keeps.
    /// </summary>
    public class AdUpdateDto : AdPostDto
    {
        public IList<string> CurrentImages { get; set; }

        public override MultipartFormDataContent ToMultipartFormDataContent()
        {
            var content = base.ToMultipartFormDataContent();
            foreach (var currentImage in CurrentImages ?? new List<string>())
                content.Add(new StringContent(currentImage, Encoding.UTF8, "application/json"), nameof(CurrentImages));
            return content;
        }
    }
}
