/*
 * Contract for submitting a FeedbackDto, which returns an untyped ServiceResult.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Feedback.Models;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Feedback
{
    public interface IFeedbackService
    {
        Task<ServiceResult<object>> SendFeedback(FeedbackDto feedback);
    }
}
