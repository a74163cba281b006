/*
 * Fetches the current site's menu, caching it per site, and the apartment summary, both from the
 * same service endpoint.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Helper;
using Ixrolia.Modules.AccountSummary.Models;

namespace Ixrolia.Modules.Menu
{
    public class MenuService : BaseService, IMenuService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// Without forceRefresh the current site's menu cached by the last fetch is given when there is one.
        /// </summary>
        public async Task<ServiceResult<List<MenuItemDto>>> GetMenuItems(bool forceRefresh = false, bool isSaltData = false)
        {
            // The key ends in the site id, e.g. _7 for site 7, so switching site reads a different
            // entry; isSaltData is not part of the key, so a cached list is given whatever
            // isSaltData is.
            var cacheKey = $"{CacheKeys.MenuItems}_{LoginProvider.GetCurrentSiteId()}";
            // The type pattern fails on null, so a missing entry falls through to the request,
            // while a cached empty list is returned as it is.
            if (!forceRefresh && await CacheHelper.GetAsync<List<MenuItemDto>>(cacheKey) is List<MenuItemDto> menuItems)
                return new ServiceResult<List<MenuItemDto>> { Success = true, Data = menuItems };

            // isSaltData goes as a query value, True or False, by bool.ToString.
            var result = await Task.Run(() => new ApiCallerBuilder<List<MenuItemDto>>("menus", new ApiRequestHelper<List<MenuItemDto>>())
                                                    .UseFallBackPolicy()
                                                    .UseRetryPolicy()
                                                    .GetAsync(new ApiParameter(nameof(isSaltData), isSaltData.ToString())));

            if (result.Success)
                await CacheHelper.SetAsync(cacheKey, result.Data);

            return result;
        }

        public Task<ServiceResult<ApartmentInfoDto>> GetApartmentInfo()
            => Task.Run(() => new ApiCallerBuilder<ApartmentInfoDto>("me/apartments/info", new ApiRequestHelper<ApartmentInfoDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());
    }
}
