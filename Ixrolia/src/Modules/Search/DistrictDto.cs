/*
 * District search item with an integer id; Newtonsoft skips its selection flag.
 */
using Newtonsoft.Json;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.Search
{
    public class DistrictDto : ISelectable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        [JsonIgnore]
        public bool IsSelected { get; set; }
    }
}
