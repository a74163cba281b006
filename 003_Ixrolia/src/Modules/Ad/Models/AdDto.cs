namespace Ixrolia.Modules.Ad.Models
{
	/// <summary>
	/// All is 0 and serves as the no-filter value.
	/// </summary>
	public enum SalesType
	{
		All = 0,
		ForSale = 1,
		ForRent = 2
	}

	public enum AdStatus
	{
		Current = 1,
		Sold = 2,
		NotForSell = 3,
		Unpublished = 4,
		Blocked = 5,
		/// <summary>
		/// Preview is 99, set apart from the server statuses 1 to 5.
		/// </summary>
		Preview = 99
	}
}
