/*
 * Pairs a payment code with an apartment name, profile details and a hirer flag.
 */
namespace Ixrolia.Modules.Settings.Models
{
    public class ApartmentPaymentCodeDto
    {
        public string PaymentCode { get; set; }
        public string ApartmentName { get; set; }
        public string ProfileTypeName { get; set; }
        public string ProfileName { get; set; }
        public bool IsHirer { get; set; }

    }
}
