/*
 * Declares asynchronous lookups for cities, sites, blocks, apartments, districts, phone masks and
 * locations, each wrapped in a ServiceResult. Sites and districts take a city id, blocks take a
 * site external id and apartments take a block external id.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Register;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.Search.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Search
{
    public interface ISearchService
    {
        Task<ServiceResult<List<CityDto>>> GetCities();
        Task<ServiceResult<List<SiteDto>>> SearchSite(string text, int cityId, string reCaptchaResponse);
        Task<ServiceResult<List<BlockDto>>> GetBlock(string siteExternalId, ApplicationType application);
        Task<ServiceResult<List<ApartmentDto>>> GetApartments(string blockExternalId, ApplicationType application);
        Task<ServiceResult<List<DistrictDto>>> GetDistrictsByCityId(int cityId);
        Task<ServiceResult<List<PhoneMaskDto>>> GetPhoneMasks();
        Task<ServiceResult<List<LocationDto>>> GetLocations(string text);
    }

    /// <summary>
    /// Explicit values start at 1, so default(SearchPageType) names no page.
    /// </summary>
    public enum SearchPageType
    {
        City = 1,
        Site = 2,
        Apartment = 3,
        District = 4,
        PhoneMask = 5,
        Location = 6
    }
}
