/*
 * Holds one facility entry from JSON, with display flags derived from its price and image.
 */
using Newtonsoft.Json;
using Ixrolia.Entities;

namespace Ixrolia.Modules.Reservation
{
    public class FacilityDto
    {
        public string ExternalId { get; set; }
        public string Name { get; set; }
        public ImageDto Image { get; set; }
        public string Description { get; set; }
        public double Price { get; set; }
        public string Currency { get; set; }
        public int Capacity { get; set; }
        [JsonIgnore]
        public bool IsPaid => Price > 0;
        [JsonIgnore]
        public bool ShowImage => !string.IsNullOrEmpty(Image?.Url);
    }
}
