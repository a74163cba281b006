/*
 * Holds one campaign's details, read from JSON and bound to the UI. DisplayContent puts an inline
 * CSS block in front of the HTML in Content, so it shows in the app's font, size and text color.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using Ixrolia.Entities;
using Xamarin.Forms;

namespace Ixrolia.Modules.SpecialOffers.Models
{
    public class CampaignDetailDto : BindableBase
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string VideoUrl { get; set; }
        public ImageDto Image { get; set; }
        public string PromoUrl { get; set; }
        public string PromoCode { get; set; }
        public CampaignType Type { get; set; }
        public CampaignStatus Status { get; set; }
        public bool IsReferable { get; set; }

        /// <summary>
        /// JsonIgnore keeps these computed values out of JSON serialization.
        /// </summary>
        [JsonIgnore]
        public bool HasPromoCode => !string.IsNullOrEmpty(PromoCode);

        [JsonIgnore]
        public bool HasPromoUrl => !string.IsNullOrEmpty(PromoUrl);

        [JsonIgnore]
        public string DisplayContent
        {
            get
            {
                // On iOS the base size of 14 is multiplied by the density after it is truncated to
                // an int, so a density of 2.5 gives 14 * 2 = 28.
                int fontsize = 14;
                if(Device.RuntimePlatform == Device.iOS) fontsize = fontsize * (int)App.DeviceDensity;
                // Each color channel is scaled from 0–1 to 0–255 and written as two hex digits, so
                // white becomes #FFFFFF.
                var fontColorHtmlCode = String.Format("#{0:X2}{1:X2}{2:X2}",
                    (int)(IxroliaColors.DefaultTextColor.R * 255.0), (int)(IxroliaColors.DefaultTextColor.G * 255.0), (int)(IxroliaColors.DefaultTextColor.B * 255.0));
                var style = "<style type=\"text/css\">body{font-family:Graphik-Medium; font-size:"+fontsize+"; Color:"+fontColorHtmlCode+"}</style>";

                return  style + Content;
            }
        }
    }
}
