/*
 * Declares asynchronous ad operations, each returning a ServiceResult. It reads an ad, the
 * currency site setting, removal reasons and sales types, and creates, updates, reports, publishes
 * or unpublishes ads. The write operations return ServiceResult of object, so callers get no typed
 * payload.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Help.Models;

namespace Ixrolia.Modules.Ad
{
	public interface IAdService
	{
		Task<ServiceResult<AdDto>> GetAd(string id);
		Task<ServiceResult<SiteSetting>> GetCurrency();
		Task<ServiceResult<List<SelectableKeyValueDto>>> GetAdRemoveReasons();
		Task<ServiceResult<List<KeyValueDto>>> GetSalesTypes(bool isCreate = true);
		Task<ServiceResult<object>> CreateAd(AdPostDto ad);
		Task<ServiceResult<object>> UpdateAd(string id, AdUpdateDto ad);
		Task<ServiceResult<object>> ReportAd(string id, ReportReasonPostDto reportReasonPost);
		Task<ServiceResult<object>> PublishAd(string id);
		Task<ServiceResult<object>> UnPublishAd(string id, RemoveReasonDto removeReason);
	}
}
