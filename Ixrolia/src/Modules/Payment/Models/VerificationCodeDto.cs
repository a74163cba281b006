namespace Ixrolia.Modules.Payment.Models
{
    /// <summary>
    /// The SMS code and the card's security code that confirm a card for automatic payment.
    /// </summary>
    public class VerificationCodeDto
    {
        public string SaveCardConversationId { get; set; }

        public string Otp { get; set; }

        public string Cvv { get; set; }

        public VerificationCardInfoDto CardInfo { get; set; }
    }

    public class VerificationCardInfoDto
    {
        public string Guid { get; set; }

        public int AutoPaymentType { get; set; }
    }
}
