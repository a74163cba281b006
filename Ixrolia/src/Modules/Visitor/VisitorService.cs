/*
 * Wraps the visitor API calls for the list, the detail, the valet call, create, update and delete.
 * Each runs in Task.Run on a fresh ApiCallerBuilder with an ApiRequestHelper and the fallback and
 * retry policies.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;

namespace Ixrolia.Modules.Visitor
{
    public class VisitorService : BaseService, IVisitorService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// take and skip are sent as query strings; skip is the number of rows the caller already
        /// has.
        /// </summary>
        public Task<ServiceResult<List<VisitorDto>>> GetVisitors(int take, int skip = 0)
        {
            return Task.Run(() => new ApiCallerBuilder<List<VisitorDto>>("visitors", new ApiRequestHelper<List<VisitorDto>>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync(new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));
        }

        /// <summary>
        /// externalId is put into the path as given.
        /// </summary>
        public Task<ServiceResult<VisitorDetailDto>> GetVisitor(string externalId)
        {
            return Task.Run(() => new ApiCallerBuilder<VisitorDetailDto>($"visitors/{externalId}", new ApiRequestHelper<VisitorDetailDto>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync());
        }

        /// <summary>
        /// A POST with no body; the reply is read as a string.
        /// </summary>
        public Task<ServiceResult<string>> CallValet(string visitorExternalId)
        {
            return Task.Run(() => new ApiCallerBuilder<string>($"visitors/{visitorExternalId}/valet", new ApiRequestHelper<string>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .PostAsync());
        }

        public Task<ServiceResult<object>> SaveVisitor(VisitorCreateDto visitor)
        {
            return Task.Run(() => new ApiCallerBuilder<object>("visitors", new ApiRequestHelper<object>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .PostAsync(visitor));
        }

        public Task<ServiceResult<object>> UpdateVisitor(VisitorUpdateDto visitor)
        {
            // The id in the path comes from the DTO, and the whole DTO is sent with PUT.
            return Task.Run(() => new ApiCallerBuilder<object>($"visitors/{visitor.ExternalId}", new ApiRequestHelper<object>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .PutAsync(visitor));
        }

        public Task<ServiceResult<object>> DeleteVisitor(string externalId)
        {
            // Same path as GetVisitor, sent with the DELETE verb.
            return Task.Run(() => new ApiCallerBuilder<object>($"visitors/{externalId}", new ApiRequestHelper<object>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .DeleteAsync());
        }
    }
}
