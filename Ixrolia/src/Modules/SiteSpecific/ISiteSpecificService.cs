/*
 * Interface for fetching site pages: the children under a menu, found by the menu's external id,
 * and one child page's item by its external id.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.SiteSpecific.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.SiteSpecific
{
    public interface ISiteSpecificService
    {
        Task<ServiceResult<List<SitePageChildDto>>> GetChildPages(string menuExternalId);
        Task<ServiceResult<SitePageChildItemDto>> GetChildPagesItem(string pageExternalId);
    }
}
