namespace Ixrolia.Modules.RideSharing.Models
{
	public enum RideSharingType
	{
		Periodic = 1,
		OneTime = 2,
	}

	public enum BaggageStatus
	{
		Available = 1,
		NotAvailable = 2,
		Limited = 3,
	}

	/// <summary>
	/// Preview is 99, set apart from the server statuses 1 to 5.
	/// </summary>
	public enum RideSharingStatus
	{
		Current = 1,
		DoNotNeedAnymore = 2,
		Founded = 3,
		Unpublished = 4,
		Blocked = 5,
		Preview = 99
	}
}
