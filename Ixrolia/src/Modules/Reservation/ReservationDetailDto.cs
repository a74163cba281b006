using System.Collections.Generic;

namespace Ixrolia.Modules.Reservation
{
    /// <summary>
    /// One booking in full (GET reservations/{id}): the list row's fields with the facility's
    /// header, the guests and the note to management.
    /// </summary>
    public class ReservationDetailDto : ReservationDto
    {
        public FacilityInfoDto Facility { get; set; }
        public List<ReservationGuestInfoDto> Guests { get; set; }
        public string Note { get; set; }
    }
}
