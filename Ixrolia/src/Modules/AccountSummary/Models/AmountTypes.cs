/*
 * Classifies account summary amounts as debt, paid or balance, numbered one to three.
 */
namespace Ixrolia.Modules.AccountSummary.Models
{
	public enum AmountTypes
	{
		Debt = 1,
		Paid = 2,
		Balance = 3
	}
}
