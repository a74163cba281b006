/*
 * Contract for stored cards and payment checks. Cards are listed by active status, saved, updated,
 * deleted and entered into a lottery. Auto payment is set separately, and two verification flows
 * each pair a send call with a check call.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Payment.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Payment
{
    public interface IPaymentService
    {
        Task<ServiceResult<List<CardInfoDto>>> GetCardsByStatus(bool isActive);

        Task<ServiceResult<PaymentProfileDto>> GetProfileDetail(int appId, string profileExternalId);

        /// <summary>
        /// Saving returns an AfterSaveCardResultDto, while update, delete, auto payment and lottery
        /// calls return only a bool inside ServiceResult.
        /// </summary>
        Task<ServiceResult<AfterSaveCardResultDto>> SaveCard(CardPostDto card);

        Task<ServiceResult<bool>> UpdateCard(StoredCardPostDto card);

        Task<ServiceResult<bool>> DeleteCard(string externalId);

        Task<ServiceResult<bool>> UpdateAutoPayment(AutoPaymentDto autoPayment);

        Task<ServiceResult<bool>> JoinLottery(string storedCardExternalId);

        /// <summary>
        /// The send call takes the card and conversation ids, but the matching check takes a single
        /// VerificationCodeDto.
        /// </summary>
        Task<ServiceResult<object>> SendVerificationCode(string cardId, string conversationId);

        Task<ServiceResult<object>> CheckVerificationCode(VerificationCodeDto verificationCode);

        Task<ServiceResult<object>> CheckVisaOtp(string otpCode);

        /// <summary>
        /// SendVisaOtp takes no arguments, and CheckVisaOtp takes only the code.
        /// </summary>
        Task<ServiceResult<object>> SendVisaOtp();
    }
}
