/*
 * Holds a selectable site's string id, name, application and its ApplicationType.
 */
using Newtonsoft.Json;
using Ixrolia.Core.Interfaces;
using Ixrolia.Entities;

namespace Ixrolia.Modules.Register
{
    public  class SiteDto : ISelectable
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public string Application { get; set; }
        public ApplicationType ApplicationType { get; set; }
        /// <summary>
        /// Newtonsoft leaves the selection flag out of JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected { get; set; }
    }
}
