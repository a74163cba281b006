/*
 * Holds one page's detail: content, attachments and a galleries string, plus layout values that
 * are derived from them and kept out of JSON.
 */
using Newtonsoft.Json;
using Ixrolia.Entities;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Ixrolia.Modules.SiteSpesific.Models
{
    public class SitePageChildItemDto
    {
        public int PageId { get; set; }
        public string Content { get; set; }
        public List<AttachmentDto> Attachments { get; set; }
        public string SiteGalleries { get; set; }

        /// <summary>
        /// The attachment row is 0 high with no attachments, else 80; a null list throws here.
        /// </summary>
        [JsonIgnore]
        public double AttachmentRowHeight => Attachments.Count == 0 ? 0 : 80;
        /// <summary>
        /// Null or empty content collapses the row to zero; otherwise it takes star-sized remaining
        /// space.
        /// </summary>
        [JsonIgnore]
        public GridLength ContentRowHeight => string.IsNullOrEmpty( Content) ? new GridLength(0) : new GridLength(1, GridUnitType.Star);

        [JsonIgnore]
        public bool ContentRowVisible => !string.IsNullOrEmpty(Content);
    }
}
