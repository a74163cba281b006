namespace Ixrolia.Modules.Reservation
{
	/// <summary>
	/// Numbered from 1; Dues charges the reservation to the resident's dues instead of a card.
	/// </summary>
	public enum PaymentMethod
	{
		CreditCard = 1,
		Dues = 2
	}

	public enum ReservationStatus
	{
		Approved = 1,
		Pending = 2,
		Completed = 3
	}
}
