/*
 * Wraps the ad-board server calls as tasks: reading an ad, the site settings, the unpublish
 * reasons and the sales types, and creating, updating, reporting, publishing and unpublishing ads.
 * Every method takes the same path. It builds an ApiCallerBuilder for a route with a new
 * ApiRequestHelper of the same result type, adds the fallback policy and then the retry policy,
 * and sends a GET, POST or PUT. All of this runs inside Task.Run, so the work starts on a
 * thread-pool thread. The only value the class holds is the END_POINT override.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Help.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Ad
{
    public class AdService : BaseService, IAdService
    {
        /// <summary>
        /// Overrides the base service's END_POINT with this fixed server path; none of the routes
        /// below starts with a slash.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// The id is joined without encoding, so GetAd("42") requests board/advert/42, and a null
        /// id yields board/advert/ because concatenation treats null as empty.
        /// </summary>
        public Task<ServiceResult<AdDto>> GetAd(string id)
   => Task.Run(() => new ApiCallerBuilder<AdDto>("board/advert/" + id, new ApiRequestHelper<AdDto>())
                           .UseFallBackPolicy()
                           .UseRetryPolicy()
                           .GetAsync());


        /// <summary>
        /// Returns the whole SiteSetting read from site/current/settings rather than a single
        /// currency value.
        /// </summary>
        public Task<ServiceResult<SiteSetting>> GetCurrency()
                  => Task.Run(() => new ApiCallerBuilder<SiteSetting>("site/current/settings", new ApiRequestHelper<SiteSetting>())
                                          .UseFallBackPolicy()
                                          .UseRetryPolicy()
                                          .GetAsync());


        public Task<ServiceResult<List<SelectableKeyValueDto>>> GetAdRemoveReasons()
        => Task.Run(() => new ApiCallerBuilder<List<SelectableKeyValueDto>>("board/advert/unpublish-reasons", new ApiRequestHelper<List<SelectableKeyValueDto>>())
                                .UseFallBackPolicy()
                                .UseRetryPolicy()
                                .GetAsync());

        /// <summary>
        /// The bool is interpolated through its ToString form, so the default call requests
        /// board/salestypes?isCreate=True and false gives isCreate=False.
        /// </summary>
        public Task<ServiceResult<List<KeyValueDto>>> GetSalesTypes(bool isCreate = true)
           => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>($"board/salestypes?isCreate={isCreate}", new ApiRequestHelper<List<KeyValueDto>>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy()
                                   .GetAsync());

        /// <summary>
        /// The result is typed as object, so the response is not mapped to an ad DTO; the new ad
        /// travels as the POST body.
        /// </summary>
        public Task<ServiceResult<object>> CreateAd(AdPostDto ad)
            => Task.Run(() => new ApiCallerBuilder<object>("board/advert", new ApiRequestHelper<object>())
                                     .UseFallBackPolicy()
                                     .UseRetryPolicy()
                                     .PostAsync(ad));

        /// <summary>
        /// Sends a PUT to board/advert/{adId} with the AdUpdateDto as the body.
        /// </summary>
        public Task<ServiceResult<object>> UpdateAd(string adId, AdUpdateDto ad)
            => Task.Run(() => new ApiCallerBuilder<object>("board/advert/" + adId, new ApiRequestHelper<object>())
                                                                 .UseFallBackPolicy()
                                                                 .UseRetryPolicy()
                                                                 .PutAsync(ad));


        /// <summary>
        /// Posts the report reason to the complaint sub-route of the given ad.
        /// </summary>
        public Task<ServiceResult<object>> ReportAd(string id, ReportReasonPostDto reportReasonPost)
            => Task.Run(() => new ApiCallerBuilder<object>("board/advert/" + id + "/complaint", new ApiRequestHelper<object>())
                                                                     .UseFallBackPolicy()
                                                                     .UseRetryPolicy()
                                                                     .PostAsync(reportReasonPost));

        /// <summary>
        /// Uses the PutAsync form with no body, so only the id in the route selects the ad.
        /// </summary>
        public Task<ServiceResult<object>> PublishAd(string id)
            => Task.Run(() => new ApiCallerBuilder<object>("board/advert/" + id + "/publish", new ApiRequestHelper<object>())
                                                                      .UseFallBackPolicy()
                                                                      .UseRetryPolicy()
                                                                      .PutAsync());

        /// <summary>
        /// Unlike PublishAd, this PUT carries a body, the RemoveReasonDto.
        /// </summary>
        public Task<ServiceResult<object>> UnPublishAd(string id, RemoveReasonDto removeReason)
            => Task.Run(() => new ApiCallerBuilder<object>("board/advert/" + id + "/unpublish", new ApiRequestHelper<object>())
                                                                       .UseFallBackPolicy()
                                                                       .UseRetryPolicy()
                                                                       .PutAsync(removeReason));


    }
}
