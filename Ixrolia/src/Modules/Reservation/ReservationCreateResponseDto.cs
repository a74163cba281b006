/*
 * Holds the reply to a reservation create request: a payment URL and a debt amount.
 */
namespace Ixrolia.Modules.Reservation
{
    public class ReservationCreateResponseDto
    {
        public string PaymentUrl { get; set; }
        public double Debt { get; set; }

    }
}
