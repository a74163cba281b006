/*
 * Optional vehicle details for a ride post. Brand and Model start as empty instances, so the post
 * form includes them unless they are set to null.
 */
using Ixrolia.Entities;

namespace Ixrolia.Modules.RideSharing.Models
{
    public class VehicleInformationDto
    {
        public int? Year { get; set; }
        public KeyValueDto Brand { get; set; }
        public KeyValueDto Model { get; set; }
        public BaggageStatus? Baggage { get; set; }
        public int? EmptySeatCount { get; set; }

        public VehicleInformationDto()
        {
            Brand = new KeyValueDto();
            Model = new KeyValueDto();
        }
    }
}
