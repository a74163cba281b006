/*
 * Declares asynchronous board operations, each returning its data wrapped in a ServiceResult: a
 * filtered, paged item query plus lookups for post types, ad categories, sort types and user block
 * info.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.SiteBoard.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.SiteBoard
{
    public interface ISiteBoardService
    {
        /// <summary>
        /// take and skip page the filtered list.
        /// </summary>
        Task<ServiceResult<List<SiteBoardDto>>> GetSiteBoardItems(string searchText, BoardSortType sortType, BoardListType listType, BoardPostType postType, BoardCategoryType categoryType, Ad.Models.SalesType salesType, int take, int skip);
        Task<ServiceResult<List<PostTypeDto>>> GetPostTypes();
        /// <summary>
        /// isCreate is false when the caller omits it.
        /// </summary>
        Task<ServiceResult<List<Entities.KeyValueDto>>> GetAdCategories(bool isCreate = false);
        Task<ServiceResult<List<Entities.KeyValueDto>>> GetSortTypes();
        Task<ServiceResult<UserBlockDto>> GetUserBlockInfo();
    }
}
