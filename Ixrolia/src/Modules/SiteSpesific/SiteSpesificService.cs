/*
 * Fetches site pages from one endpoint: a menu's child page list, then one page's detail by its
 * guid string. Each call builds a caller with fallback and retry policies, names the operation in
 * the "aop" parameter and runs inside Task.Run.
 */
using Ixrolia.Core.Service;
using Ixrolia.Helper;
using Ixrolia.Modules.SiteSpesific.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.SiteSpesific
{
    public class SiteSpesificService : BaseService, ISiteSpesificService
    {
        /// <summary>
        /// Both requests go to this relative path; only the "aop" value tells them apart.
        /// </summary>
        protected override string END_POINT => "mobile/ixrolia/service.aspx";

        /// <summary>
        /// The menu Id is sent as its decimal string in "menuId", e.g. 42 becomes "42".
        /// </summary>
        public Task<ServiceResult<List<SitePageChildDto>>> GetChildPages(int Id)
        {
            return Task.Run(() =>
            {
                return new ApiCallerBuilder<List<SitePageChildDto>>(END_POINT)
                                 .UseFallBackPolicy()
                                 .UseRetryPolicy()
                                 .GetAsync(new ApiParameter("aop", "getsitepage"), new ApiParameter("menuId", Id.ToString()));
            });
        }

        /// <summary>
        /// The guid is passed unchanged as "pageGuid".
        /// </summary>
        public Task<ServiceResult<SitePageChildItemDto>> GetChildPagesItem(string PageGuid)
        {
            return Task.Run(() =>
            {
                return new ApiCallerBuilder<SitePageChildItemDto>(END_POINT)
                                 .UseFallBackPolicy()
                                 .UseRetryPolicy()
                                 .GetAsync(new ApiParameter("aop", "getsitepagedetail"), new ApiParameter("pageGuid", PageGuid));
            });
        }
    }
}
