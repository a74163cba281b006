/*
 * Payment categories with explicit values 0 to 4, each labelled through EnumDisplay; Other is 0
 * and therefore also default(PaymentType).
 */
using Ixrolia.Common;

namespace Ixrolia.Modules.Payment.Models
{
    public enum PaymentType
    {
        [EnumDisplay("Diğer")]
        Other = 0,
        [EnumDisplay("Abonelik")]
        Subscription = 1,
        [EnumDisplay("Sözleşme")]
        Lease = 2,
        [EnumDisplay("Rezervasyon")]
        Reservation = 3,
        [EnumDisplay("Cari Hesap")]
        CurrentAccount = 4
    }
}
