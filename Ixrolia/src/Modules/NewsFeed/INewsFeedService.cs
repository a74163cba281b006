/*
 * Contract for a paged news list and a single news item fetched by externalId.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.NewsFeed.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.NewsFeed
{
    public interface INewsFeedService
    {
        /// <summary>
        /// take is required and skip defaults to 0, so an omitted skip starts at the first item.
        /// </summary>
        Task<ServiceResult<List<NewsDto>>> GetNewsFeed(int take, int skip = 0);

        Task<ServiceResult<NewsDetailDto>> GetNewsById(string externalId);
    }
}
