using Ixrolia.Helper;

namespace Ixrolia.Modules.Payment
{
    /// <summary>
    /// Keeps the account helper's request behaviour but points requests at the payment service.
    /// </summary>
    public class PaymentRequestHelper<TReturnType> : AccountRequestHelper<TReturnType>
    {
        public PaymentRequestHelper()
        {
            ApiType = ApiType.ApsiPay;
        }
    }
}
