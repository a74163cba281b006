using System;
using Ixrolia.Entities;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Help.Models;
using Newtonsoft.Json;

namespace Ixrolia.Modules.SiteBoard.Models
{
    /// <summary>
    /// A post on the board, as its lists show it: an ad (price, photo, AdStatus), a help request
    /// (HelpStatus) or a ride, told apart by PostType.
    /// </summary>
    public class SiteBoardDto
    {
        public string ExternalId { get; set; }
        public BoardPostType PostType { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public ImageDto Image { get; set; }
        public bool IsFree { get; set; }
        public decimal Price { get; set; }
        public string Currency { get; set; }
        public AdStatus AdStatus { get; set; }
        public HelpStatus HelpStatus { get; set; }
        public DateTime Date { get; set; }

        [JsonIgnore]
        public string HelpStatusName => PostType == BoardPostType.Help ? HelpStatus.Name() : null;

        [JsonIgnore]
        public Xamarin.Forms.Color HelpStatusColor => HelpStatus.Color();
    }
}
