/*
 * Sends user feedback by posting a FeedbackDto to the "feedbacks" resource through
 * ApiCallerBuilder with fallback and retry policies. The whole call runs inside Task.Run.
 */
using MvvmHelpers;

using Ixrolia.Core.Base;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Modules.Feedback.Models;

using System.Net.Http;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Feedback
{
    public class FeedbackService : BaseService, IFeedbackService
    {
        protected override string END_POINT => "mobile/ixrolia/service.aspx";
        public Task<ServiceResult<object>> SendFeedback(FeedbackDto feedback)
        {
            return Task.Run(() => new ApiCallerBuilder<object>("feedbacks", new ApiRequestHelper<object>()).UseFallBackPolicy().UseRetryPolicy().PostAsync(feedback));
        }
    }
}
