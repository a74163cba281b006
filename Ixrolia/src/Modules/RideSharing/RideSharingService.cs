/*
 * Wraps each ride-sharing and vehicle-list endpoint in a single call. Every method builds a new
 * ApiCallerBuilder with a relative path, adds the fallback and retry policies, and runs the HTTP
 * verb inside Task.Run, so no builder state is shared between calls. Reads return typed data.
 * Create, update, report, publish and unpublish return ServiceResult<object>, which leaves the
 * caller only the Success flag and messages to act on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Modules.RideSharing.Models;

namespace Ixrolia.Modules.RideSharing
{
    /// <summary>
    /// Rides of the board ("board/ridesharing/{id}") and the vehicle lists, in the style of
    /// AdService: a fresh ApiCallerBuilder with fallback and retry per call, run via Task.Run. A
    /// ride with photos goes as multipart form data (IImagePost).
    /// </summary>
    public class RideSharingService : BaseService, IRideSharingService
    {
        /// <summary>
        /// Overrides BaseService's endpoint, while each method passes its own relative path to the
        /// builder.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// The id is concatenated as given: "abc" gives "board/ridesharing/abc", and a null id
        /// gives "board/ridesharing/".
        /// </summary>
        public Task<ServiceResult<RideSharingDto>> GetRideSharing(string id)
            => Task.Run(() => new ApiCallerBuilder<RideSharingDto>("board/ridesharing/" + id, new ApiRequestHelper<RideSharingDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<RideConditionDto>>> GetRideConditions()
            => Task.Run(() => new ApiCallerBuilder<List<RideConditionDto>>("board/ridesharing/conditions", new ApiRequestHelper<List<RideConditionDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<KeyValueDto>>> GetVehicleYears()
            => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>("board/vehicle/years", new ApiRequestHelper<List<KeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<KeyValueDto>>> GetVehicleBrands()
            => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>("board/vehicle/brands", new ApiRequestHelper<List<KeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// For example, brandId 7 gives "board/vehicle/brands/7/models".
        /// </summary>
        public Task<ServiceResult<List<KeyValueDto>>> GetVehicleModels(int brandId)
            => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>("board/vehicle/brands/" + brandId + "/models", new ApiRequestHelper<List<KeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Reasons come back as SelectableKeyValueDto items, the type the remove-reason popup is
        /// built from.
        /// </summary>
        public Task<ServiceResult<List<SelectableKeyValueDto>>> GetRideSharingRemoveReasons()
            => Task.Run(() => new ApiCallerBuilder<List<SelectableKeyValueDto>>("board/ridesharing/unpublish-reasons", new ApiRequestHelper<List<SelectableKeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Create posts to the collection path with no id, while update below puts to the ride's
        /// own path.
        /// </summary>
        public Task<ServiceResult<object>> CreateRideSharing(RideSharingPostDto rideSharing)
            => Task.Run(() => new ApiCallerBuilder<object>("board/ridesharing", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(rideSharing));

        public Task<ServiceResult<object>> UpdateRideSharing(string id, RideSharingUpdateDto rideSharing)
            => Task.Run(() => new ApiCallerBuilder<object>("board/ridesharing/" + id, new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(rideSharing));

        /// <summary>
        /// A report is a POST of the chosen reason to the ride's complaint path.
        /// </summary>
        public Task<ServiceResult<object>> ReportRideSharing(string id, ReportReasonPostDto reportReasonPost)
            => Task.Run(() => new ApiCallerBuilder<object>("board/ridesharing/" + id + "/complaint", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(reportReasonPost));

        /// <summary>
        /// Publishing is a PUT with no body; the id in the path is all the server receives.
        /// </summary>
        public Task<ServiceResult<object>> PublishRideSharing(string id)
            => Task.Run(() => new ApiCallerBuilder<object>("board/ridesharing/" + id + "/publish", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync());

        /// <summary>
        /// Unpublishing is also a PUT, but it carries the RemoveReasonDto as its body.
        /// </summary>
        public Task<ServiceResult<object>> UnPublishRideSharing(string id, RemoveReasonDto removeReason)
            => Task.Run(() => new ApiCallerBuilder<object>("board/ridesharing/" + id + "/unpublish", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(removeReason));
    }
}
