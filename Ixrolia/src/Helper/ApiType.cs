/*
 * Enumerates API kinds, each tagged with a lowercase Description string; All is zero and carries a
 * null description.
 */
using System.ComponentModel;

namespace Ixrolia.Helper
{
	public enum ApiType
	{
		[Description(null)] 
		All = 0,
		[Description("mobileapi")] //mobileapi
		Mobile = 2,
		[Description("account")] //account
		Account = 3,
		[Description("payment")] //payment
		ApsiPay = 4,
		[Description("messaging")] //messaging
		Messaging = 5,
		[Description("connector")] //connector
		Connector = 6
	}
}
