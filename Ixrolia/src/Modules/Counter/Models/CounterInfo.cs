/*
 * Holds apartment and hirer lists plus date filters; the derived hirer flag is skipped by JSON
 * serialization.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Counter.Models
{
    public class CounterInfo
    {
        public List<CounterApartmentDto> Apartments { get; set; }

        public List<CounterApartmentDto> Hirers { get; set; }

        public List<FilterDateDto> FilterDate { get; set; }

        /// <summary>
        /// False both when Hirers is null and when it is empty.
        /// </summary>
        [JsonIgnore]
        public bool HasHirer => Hirers != null && Hirers.Any();
    }
}
