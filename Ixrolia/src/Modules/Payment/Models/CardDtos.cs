namespace Ixrolia.Modules.Payment.Models
{
    // The card screens that read and fill these are not part of the app's source, so they carry
    // no members yet: IPaymentService names them for its card calls.

    public class CardInfoDto
    {
    }

    public class PaymentProfileDto
    {
    }

    public class AfterSaveCardResultDto
    {
    }

    public class CardPostDto
    {
    }

    public class StoredCardPostDto
    {
    }

    public class AutoPaymentDto
    {
    }
}
