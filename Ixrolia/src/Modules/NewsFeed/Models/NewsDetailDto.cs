/*
 * Holds a news item's details as read from JSON, plus computed properties that report which parts
 * are present and pick the color, icon, header and title by news type. The computed properties are
 * evaluated again on every read, so they always reflect the current field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmHelpers;
using Newtonsoft.Json;
using Ixrolia.Entities;
using Ixrolia.Modules.Gallery;
using Xamarin.Forms;

namespace Ixrolia.Modules.NewsFeed.Models
{
    public class NewsDetailDto
    {
        public string ExternalId { get; set; }
        public NewsType Type { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string TypeName { get; set; }
        public DateTime ModifyDate { get; set; }
        public ImageDto Image { get; set; }
        public List<AttachmentDto> Attachments { get; set; }
        public ObservableRangeCollection<GalleryDto> Galleries { get; set; }

        /// <summary>
        /// JsonIgnore keeps this and the other derived properties out of JSON, so only the stored
        /// fields are read or written.
        /// </summary>
        [JsonIgnore]
        public bool HasAttachments => Attachments != null && Attachments.Any();

        [JsonIgnore]
        public bool HasGallery => Galleries != null && Galleries.Any();

        [JsonIgnore]
        public List<GalleryImageDto> GalleriesSource => HasGallery ?
            Galleries.Select(x => new GalleryImageDto { Url = x.ImageUrl, Height = x.Height, Width = x.Width }).ToList() : new List<GalleryImageDto>();

        [JsonIgnore]
        public bool HasImage => Image != null && !string.IsNullOrWhiteSpace(Image.Url) && Image.Width > 0 && Image.Height > 0;

        [JsonIgnore]
        public bool HasContent => !string.IsNullOrEmpty(Content);

        [JsonIgnore]
        public bool IsBlog => Type == NewsType.Blog;

        [JsonIgnore]
        public Color BoardColor => NewsFeedExtensions.GetColorByType(Type);

        [JsonIgnore]
        public string IconName => NewsFeedExtensions.GetIconNameByType(Type);

        [JsonIgnore]
        public string Header => Type == NewsType.Blog ? "Velledor" : Subject;

        [JsonIgnore]
        public string PageTitle => NewsFeedExtensions.GetPageTitleByType(Type);
    }
}
