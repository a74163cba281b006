/*
 * Holds whether the user may create a reservation, along with a message.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.Reservation
{
    public class ReservationPermissionDto
    {
        /// <summary>
        /// The JSON field named IsApartment fills CanCreateReservation.
        /// </summary>
        [JsonProperty("IsApartment")]
        public bool CanCreateReservation { get; set; }
        public string Message { get; set; }
    }
}
