using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Ixrolia.Modules.NewsFeed.Models
{
    /// <summary>
    /// A news feed item: an announcement, a survey, a gallery, a site page or a blog post.
    /// </summary>
    public class NewsDto
    {
        public string ExternalId { get; set; }
        public NewsType Type { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string TypeName { get; set; }
        public DateTime ModifyDate { get; set; }

        [JsonIgnore]
        public Color BoardColor => NewsFeedExtensions.GetColorByType(Type);

        [JsonIgnore]
        public string IconName => NewsFeedExtensions.GetIconNameByType(Type);
    }
}
