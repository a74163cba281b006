/*
 * Holds one reservation time slot from JSON with its numeric time, display text, price and date
 * range.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.Reservation
{
    public class ReservationTimeSlotDto
    {
        public int Time { get; set; }
        public string Text { get; set; }
        public double Price { get; set; }
        public string DateRange { get; set; }
    }
}
