/*
 * A site-and-profile pair for binding, read from JSON in which the external ids arrive as SiteGuid
 * and ProfileGuid. Computed properties build a display label, a QR refresh interval with a
 * default, and QR text with a localized fallback. Equals compares the identity and status fields
 * only.
 */
using Ixrolia.Core.Base;
using Ixrolia.Globalization;
using Newtonsoft.Json;

namespace Ixrolia.Entities
{
    public class SiteItem : BindableBase
    {
        public int SiteId { get; set; }
        public string SiteName { get; set; }
        public int ProfileId { get; set; }
        public string ProfileName { get; set; }
        public UserProfileType ProfileType { get; set; }
        public State State { get; set; }
        public ApplicationType Application { get; set; }
        [JsonProperty("SiteGuid")]
        public string SiteExternalId { get; set; }
        [JsonProperty("ProfileGuid")]
        public string ProfileExternalId { get; set; }
        public string CardNumber { get; set; }
        public int? RefreshInterval { get; set; }
        public string QrInfo { get; set; }
        public string DisplayName => SiteName + " - " + ProfileName;
        /// <summary>
        /// A null, zero or negative RefreshInterval gives 30, because comparing null with 0 is
        /// false; a RefreshInterval of 45 gives 45.
        /// </summary>
        public int QrRefreshInterval => RefreshInterval > 0 ? (int)RefreshInterval : 30;
        public string DisplayQrInfo => string.IsNullOrEmpty(QrInfo) ? AppResources.CustomQrCode : QrInfo;

        /// <summary>
        /// Compares nine fields and ignores CardNumber, RefreshInterval and QrInfo, so two items
        /// that differ only in those fields are equal. A null or non-SiteItem argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var siteItem = obj as SiteItem;
            return siteItem != null &&
                   SiteId == siteItem.SiteId &&
                   SiteName == siteItem.SiteName &&
                   ProfileId == siteItem.ProfileId &&
                   ProfileName == siteItem.ProfileName &&
                   ProfileType == siteItem.ProfileType &&
                   State == siteItem.State &&
                   Application == siteItem.Application &&
                   ProfileExternalId == siteItem.ProfileExternalId &&
                   SiteExternalId == siteItem.SiteExternalId;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
