/*
 * Reads the news feed in pages and a single news item, both through the service endpoint with
 * fallback and retry policies.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.NewsFeed.Models;

namespace Ixrolia.Modules.NewsFeed
{
    public class NewsFeedService : BaseService, INewsFeedService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// take and skip go as query values by name; take 20 with skip 40 asks for the third page
        /// of 20.
        /// </summary>
        public Task<ServiceResult<List<NewsDto>>> GetNewsFeed(int take, int skip = 0)
            => Task.Run(() => new ApiCallerBuilder<List<NewsDto>>("news", new ApiRequestHelper<List<NewsDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter(nameof(take), take.ToString()), new ApiParameter(nameof(skip), skip.ToString())));

        /// <summary>
        /// The external id is placed in the path, not the query.
        /// </summary>
        public Task<ServiceResult<NewsDetailDto>> GetNewsById(string externalId)
            => Task.Run(() => new ApiCallerBuilder<NewsDetailDto>("news/" + externalId, new ApiRequestHelper<NewsDetailDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());
    }
}
