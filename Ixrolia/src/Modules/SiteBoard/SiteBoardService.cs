/*
 * Gives the board screens their data over the shared endpoint path. This covers the post list,
 * filtered by enums sent as their numeric values and paged by take and skip, the post types
 * offered when adding a post, the category and sort choices, and whether the user is blocked.
 * Every method returns the ServiceResult unchanged and leaves the success checks to its callers.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.SiteBoard.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.SiteBoard
{
    /// <summary>
    /// The board's lists and its choices, in the style of AdService: a fresh ApiCallerBuilder with
    /// fallback and retry per call, run via Task.Run.
    /// </summary>
    public class SiteBoardService : BaseService, ISiteBoardService
    {
        /// <summary>
        /// This is the same path the shipment service uses, and every route below is relative to
        /// it.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// The filters go as their numbers, e.g. "board?searchText=&amp;sortType=1&amp;listType=1&amp;...".
        /// </summary>
        public Task<ServiceResult<List<SiteBoardDto>>> GetSiteBoardItems(string searchText, BoardSortType sortType, BoardListType listType, BoardPostType postType, BoardCategoryType categoryType, SalesType salesType, int take, int skip)
            => Task.Run(() => new ApiCallerBuilder<List<SiteBoardDto>>("board", new ApiRequestHelper<List<SiteBoardDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("searchText", searchText),
                                              new ApiParameter("sortType", ((int)sortType).ToString()),
                                              new ApiParameter("listType", ((int)listType).ToString()),
                                              new ApiParameter("postType", ((int)postType).ToString()),
                                              new ApiParameter("categoryType", ((int)categoryType).ToString()),
                                              new ApiParameter("salesType", ((int)salesType).ToString()),
                                              new ApiParameter("take", take.ToString()),
                                              new ApiParameter("skip", skip.ToString())));

        /// <summary>
        /// These are the choices for the new-post sheet; SiteBoardPageViewModel shows each item's
        /// Value and decides where to go by its Id.
        /// </summary>
        public Task<ServiceResult<List<PostTypeDto>>> GetPostTypes()
            => Task.Run(() => new ApiCallerBuilder<List<PostTypeDto>>("board/posttypes", new ApiRequestHelper<List<PostTypeDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Like GetSalesTypes: "board/categories?isCreate=False" gives the listing's categories.
        /// </summary>
        public Task<ServiceResult<List<KeyValueDto>>> GetAdCategories(bool isCreate = false)
            => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>($"board/categories?isCreate={isCreate}", new ApiRequestHelper<List<KeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Sort choices come back as plain KeyValueDto pairs rather than BoardSortType values, so
        /// any mapping to the enum happens in the caller.
        /// </summary>
        public Task<ServiceResult<List<KeyValueDto>>> GetSortTypes()
            => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>("board/sorttypes", new ApiRequestHelper<List<KeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The new-post flow calls this first. A true IsBlocked stops that flow, and Message is
        /// shown as a warning, so Message has to be text a user can read.
        /// </summary>
        public Task<ServiceResult<UserBlockDto>> GetUserBlockInfo()
            => Task.Run(() => new ApiCallerBuilder<UserBlockDto>("board/user-block-info", new ApiRequestHelper<UserBlockDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());
    }
}
