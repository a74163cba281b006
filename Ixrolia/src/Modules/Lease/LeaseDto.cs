/*
 * Tenant and Owner appear in both enums, numbered from 1 in one and from 0 in the other.
 */
namespace Ixrolia.Modules.Lease
{
	public enum ApartmentProfileType
	{
		Tenant = 1,
		Owner = 2
	}

	public enum CommissionPayerType
	{
		Tenant = 0,
		Owner = 1
	}
}
