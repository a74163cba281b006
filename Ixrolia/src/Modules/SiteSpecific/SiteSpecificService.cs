/*
 * Fetches site page data with GET requests against the service endpoint. One request gets a menu
 * item's child page list through "sitepages" with menuExternalId and the version-two parameter.
 * The other gets one page's content through "sitepages/" followed by its external id. Each request
 * is built with fallback and retry policies and started on the thread pool through Task.Run,
 * returning the ServiceResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Helper;
using Ixrolia.Modules.SiteSpecific.Models;

namespace Ixrolia.Modules.SiteSpecific
{
    public class SiteSpecificService : BaseService, ISiteSpecificService
    {
        protected override string END_POINT => "mobile/ixrolia/service.aspx";

        public Task<ServiceResult<List<SitePageChildDto>>> GetChildPages(string menuExternalId)
        {
            return Task.Run(() => new ApiCallerBuilder<List<SitePageChildDto>>("sitepages", new ApiRequestHelper<List<SitePageChildDto>>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync(new ApiParameter("menuExternalId", menuExternalId), ApiParameter.ApiVersionTwo));
        }

        public Task<ServiceResult<SitePageChildItemDto>> GetChildPagesItem(string pageExternalId)
        {
            return Task.Run(() => new ApiCallerBuilder<SitePageChildItemDto>($"sitepages/{pageExternalId}", new ApiRequestHelper<SitePageChildItemDto>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync());
        }
    }
}
