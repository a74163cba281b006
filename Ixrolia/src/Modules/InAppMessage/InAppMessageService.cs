/*
 * Sends the user's answer to a message as a PUT to mobile-big-dialogs/{id} with a body holding
 * isInterest, building and running the call inside Task.Run.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;

namespace Ixrolia.Modules.InAppMessage
{
    public class InAppMessageService : BaseService, IInAppMessageService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        public Task<ServiceResult<object>> UpdateInAppMessageStatus(string mobileBigDialogExternalId, bool isInterest)
            => Task.Run(() => new ApiCallerBuilder<object>("mobile-big-dialogs/" + mobileBigDialogExternalId, new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .PutAsync(new { isInterest }));
    }
}
