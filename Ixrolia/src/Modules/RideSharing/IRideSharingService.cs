/*
 * Declares asynchronous ride-sharing operations wrapped in ServiceResult. They read a ride, its
 * conditions, vehicle years, brands and models, and removal reasons, and they create, update,
 * report, publish or unpublish rides.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Modules.RideSharing.Models;

namespace Ixrolia.Modules.RideSharing
{
	public interface IRideSharingService
	{
		Task<ServiceResult<RideSharingDto>> GetRideSharing(string id);
		Task<ServiceResult<List<RideConditionDto>>> GetRideConditions();
		Task<ServiceResult<List<KeyValueDto>>> GetVehicleYears();
		Task<ServiceResult<List<KeyValueDto>>> GetVehicleBrands();
		/// <summary>
		/// Models are fetched per brand id, so a brand has to be chosen first.
		/// </summary>
		Task<ServiceResult<List<KeyValueDto>>> GetVehicleModels(int brandId);
		Task<ServiceResult<List<SelectableKeyValueDto>>> GetRideSharingRemoveReasons();
		Task<ServiceResult<object>> CreateRideSharing(RideSharingPostDto rideSharing);
		/// <summary>
		/// Update takes the ride's id and a RideSharingUpdateDto, while create takes only a
		/// RideSharingPostDto.
		/// </summary>
		Task<ServiceResult<object>> UpdateRideSharing(string id, RideSharingUpdateDto rideSharing);
		Task<ServiceResult<object>> ReportRideSharing(string id, ReportReasonPostDto reportReasonPost);
		Task<ServiceResult<object>> PublishRideSharing(string id);
		Task<ServiceResult<object>> UnPublishRideSharing(string id, RemoveReasonDto removeReason);
	}
}
