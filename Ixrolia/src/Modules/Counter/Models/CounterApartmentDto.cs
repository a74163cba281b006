using Newtonsoft.Json;

namespace Ixrolia.Modules.Counter.Models
{
    /// <summary>
    /// One apartment or tenant entry on the meter-readings screen, with flags for which consumption
    /// charts exist for it.
    /// </summary>
    public class CounterApartmentDto
    {
        /// <summary>
        /// Квартира
        /// </summary>
        public string ApartmentExternalId { get; set; }

        /// <summary>
        /// Компания
        /// </summary>
        public string ProfileExternalId { get; set; }

        /// <summary>
        /// Наименвание квартиры
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Есть диаграмма показаний
        /// </summary>
        public bool HasWaterChart { get; set; }


        /// <summary>
        /// Есть диаграмма показаний
        /// </summary>
        public bool HasElectricChart { get; set; }

        /// <summary>
        /// Есть диаграмма показаний
        /// </summary>
        public bool HasWarmingChart { get; set; }

        /// <summary>
        /// Computed from the three chart flags and excluded from JSON, so it is never read from or
        /// written to the payload; true when at least one chart exists.
        /// </summary>
        [JsonIgnore]
        public bool HasCounter => HasWaterChart || HasElectricChart || HasWarmingChart;
    }
}
