/*
 * Declares an asynchronous contract for fetching menu items and apartment info, each returned
 * inside a ServiceResult wrapper.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.AccountSummary.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Menu
{
    public interface IMenuService
    {
        /// <summary>
        /// Both forceRefresh and isSaltData default to false.
        /// </summary>
        Task<ServiceResult<List<MenuItemDto>>> GetMenuItems(bool forceRefresh = false, bool isSaltData = false);

        /// <summary>
        /// Takes no refresh or salt-data flags, unlike GetMenuItems.
        /// </summary>
        Task<ServiceResult<ApartmentInfoDto>> GetApartmentInfo();
    }
}
