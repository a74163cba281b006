/*
 * Wraps the payment API's card calls: listing, saving, updating and deleting stored cards,
 * automatic payment, the lottery, and two one-time-code flows. Every request uses
 * PaymentRequestHelper, which sets ApiType.ApsiPay, and runs inside Task.Run with fallback and
 * retry policies. The service keeps no state between calls, so the order of sending and checking a
 * code is left to the caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.Payment.Models;

namespace Ixrolia.Modules.Payment
{
    /// <summary>
    /// The user's stored cards and their automatic payment, on the payment service.
    /// </summary>
    public class PaymentService : BaseService, IPaymentService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// isActive is interpolated into the query, so it goes as True or False.
        /// </summary>
        public Task<ServiceResult<List<CardInfoDto>>> GetCardsByStatus(bool isActive)
            => Task.Run(() => new ApiCallerBuilder<List<CardInfoDto>>($"cards?isActive={isActive}", new PaymentRequestHelper<List<CardInfoDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The profile id sits in the path and appId in the query.
        /// </summary>
        public Task<ServiceResult<PaymentProfileDto>> GetProfileDetail(int appId, string profileExternalId)
            => Task.Run(() => new ApiCallerBuilder<PaymentProfileDto>("profiles/" + profileExternalId, new PaymentRequestHelper<PaymentProfileDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("appId", appId.ToString())));

        /// <summary>
        /// Saving posts to cards and updating puts to the same path; only the verb and the body
        /// type tell them apart.
        /// </summary>
        public Task<ServiceResult<AfterSaveCardResultDto>> SaveCard(CardPostDto card)
            => Task.Run(() => new ApiCallerBuilder<AfterSaveCardResultDto>("cards", new PaymentRequestHelper<AfterSaveCardResultDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(card));

        public Task<ServiceResult<bool>> UpdateCard(StoredCardPostDto card)
            => Task.Run(() => new ApiCallerBuilder<bool>("cards", new PaymentRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(card));

        /// <summary>
        /// The card's external id goes in the path and no body is sent.
        /// </summary>
        public Task<ServiceResult<bool>> DeleteCard(string externalId)
            => Task.Run(() => new ApiCallerBuilder<bool>("cards/" + externalId, new PaymentRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());

        public Task<ServiceResult<bool>> UpdateAutoPayment(AutoPaymentDto autoPayment)
            => Task.Run(() => new ApiCallerBuilder<bool>("cards/auto-payment", new PaymentRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(autoPayment));

        /// <summary>
        /// Joining the lottery posts no body; the stored card is named in the path.
        /// </summary>
        public Task<ServiceResult<bool>> JoinLottery(string storedCardExternalId)
            => Task.Run(() => new ApiCallerBuilder<bool>($"cards/{storedCardExternalId}/lottery", new PaymentRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync());

        /// <summary>
        /// Retrying can send a second code; the last one sent is the one checked.
        /// </summary>
        public Task<ServiceResult<object>> SendVerificationCode(string cardId, string conversationId)
            => Task.Run(() => new ApiCallerBuilder<object>($"cards/{cardId}/verification-code", new PaymentRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { ConversationId = conversationId }));

        /// <summary>
        /// The whole VerificationCodeDto is posted, so its conversation id, SMS code, security code
        /// and card info reach the check together.
        /// </summary>
        public Task<ServiceResult<object>> CheckVerificationCode(VerificationCodeDto verificationCode)
            => Task.Run(() => new ApiCallerBuilder<object>("cards/verification-code/check", new PaymentRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(verificationCode));

        /// <summary>
        /// The code goes in the body under OtpCode.
        /// </summary>
        public Task<ServiceResult<object>> CheckVisaOtp(string otpCode)
            => Task.Run(() => new ApiCallerBuilder<object>("visa/otp/check", new PaymentRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { OtpCode = otpCode }));

        /// <summary>
        /// Posts with no body, unlike the card verification-code request, which carries a
        /// conversation id.
        /// </summary>
        public Task<ServiceResult<object>> SendVisaOtp()
            => Task.Run(() => new ApiCallerBuilder<object>("visa/otp", new PaymentRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync());
    }
}
