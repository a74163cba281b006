/*
 * Holds the data sent to create a reservation: facility, date, time, person count, guests and
 * payment method.
 */
using System;
using System.Collections.Generic;

namespace Ixrolia.Modules.Reservation
{
    public class ReservationCreateDto
    {
        public string FacilityExternalId { get; set; }
        public DateTime Date { get; set; }
        public string Note { get; set; }
        public int Time { get; set; }
        public int PersonCount { get; set; }
        public List<ReservationGuestDto> Guests { get; set; }
        /// <summary>
        /// An unset value is 0, which names no PaymentMethod member.
        /// </summary>
        public PaymentMethod PaymentMethod { get; set; }
    }
}
