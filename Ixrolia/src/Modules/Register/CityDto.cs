/*
 * Holds an integer id and a name for a city that can be marked as selected.
 */
using Newtonsoft.Json;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.Register
{
    public class CityDto: ISelectable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Newtonsoft skips this flag when serializing or deserializing.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected { get; set; }
    }
}
