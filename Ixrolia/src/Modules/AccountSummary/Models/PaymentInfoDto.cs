/*
 * Holds a payment URL together with the IsEntegrated flag returned with it.
 */
namespace Ixrolia.Modules.AccountSummary.Models
{
    public class PaymentInfoDto
    {
        public string Url { get; set; }

        public bool IsEntegrated { get; set; }
    }
}
