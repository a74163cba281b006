/*
 * Fetches the search page's lookup lists from the mobile service endpoint. Every method builds an
 * ApiCallerBuilder for a path under search/, adds the fallback and retry policies, and issues a
 * GET inside Task.Run, so the caller awaits a ServiceResult wrapping the list. Query values travel
 * as ApiParameter pairs, and the id of a parent item goes in the path. SearchSite alone puts a
 * header on its request helper before the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Modules.Register;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.Search.Models;

namespace Ixrolia.Modules.Search
{
    /// <summary>
    /// The lookups the search page lists: cities, sites, blocks, apartments, districts, phone
    /// masks and locations.
    /// </summary>
    public class SearchService : BaseService, ISearchService
    {
        /// <summary>
        /// The endpoint this service supplies to BaseService; SettingService supplies its own.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        public Task<ServiceResult<List<CityDto>>> GetCities()
            => Task.Run(() => new ApiCallerBuilder<List<CityDto>>("search/cities", new ApiRequestHelper<List<CityDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<SiteDto>>> SearchSite(string text, int cityId, string reCaptchaResponse)
        {
            // A fresh helper for each call, so the reCAPTCHA header set next goes only with this
            // search.
            var requestHelper = new ApiRequestHelper<List<SiteDto>>();
            requestHelper.Headers[HeaderKeys.ReCaptchaResponse] = reCaptchaResponse;

            // cityId is sent as its decimal string, so 34 goes as cityId=34.
            return Task.Run(() => new ApiCallerBuilder<List<SiteDto>>("search/sites", requestHelper)
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("text", text), new ApiParameter("cityId", cityId.ToString())));
        }

        /// <summary>
        /// siteExternalId is placed in the path as given, and application goes as its enum's
        /// integer value, so a member whose value is 2 is sent as application=2.
        /// </summary>
        public Task<ServiceResult<List<BlockDto>>> GetBlock(string siteExternalId, ApplicationType application)
            => Task.Run(() => new ApiCallerBuilder<List<BlockDto>>($"search/sites/{siteExternalId}/blocks", new ApiRequestHelper<List<BlockDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("application", ((int)application).ToString())));

        /// <summary>
        /// Same conventions as GetBlock, one level down: the block's id is in the path and the
        /// application type is the query value.
        /// </summary>
        public Task<ServiceResult<List<ApartmentDto>>> GetApartments(string blockExternalId, ApplicationType application)
            => Task.Run(() => new ApiCallerBuilder<List<ApartmentDto>>($"search/blocks/{blockExternalId}/apartments", new ApiRequestHelper<List<ApartmentDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("application", ((int)application).ToString())));

        /// <summary>
        /// The city id is part of the path here, while SearchSite sends it as a query value.
        /// </summary>
        public Task<ServiceResult<List<DistrictDto>>> GetDistrictsByCityId(int cityId)
            => Task.Run(() => new ApiCallerBuilder<List<DistrictDto>>($"search/cities/{cityId}/districts", new ApiRequestHelper<List<DistrictDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<PhoneMaskDto>>> GetPhoneMasks()
            => Task.Run(() => new ApiCallerBuilder<List<PhoneMaskDto>>("search/phone-masks", new ApiRequestHelper<List<PhoneMaskDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The free text is sent as typed, with no trimming or length check here.
        /// </summary>
        public Task<ServiceResult<List<LocationDto>>> GetLocations(string text)
            => Task.Run(() => new ApiCallerBuilder<List<LocationDto>>("search/locations", new ApiRequestHelper<List<LocationDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("text", text)));
    }
}
