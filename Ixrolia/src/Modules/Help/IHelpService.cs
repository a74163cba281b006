/*
 * Declares asynchronous help operations wrapped in ServiceResult. They read a help entry, the
 * agreement and privacy texts, report and removal reasons, and the profile name, and they create,
 * update, report, publish or unpublish entries. Create and update share one HelpDto.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Help.Models;

namespace Ixrolia.Modules.Help
{
	public interface IHelpService
	{
		Task<ServiceResult<HelpDetailDto>> GetHelp(string id);
		Task<ServiceResult<string>> GetAgreementText();
		Task<ServiceResult<string>> GetPrivacyPolicyText();
		Task<ServiceResult<List<ReportReasonDto>>> GetReportReasons();
		Task<ServiceResult<List<SelectableKeyValueDto>>> GetHelpRemoveReasons();
		Task<ServiceResult<object>> CreateHelp(HelpDto help);
		Task<ServiceResult<object>> UpdateHelp(string id, HelpDto help);
		Task<ServiceResult<object>> ReportHelp(string id, ReportReasonPostDto reportReasonPost);
		Task<ServiceResult<object>> PublishHelp(string id);
		Task<ServiceResult<object>> UnPublishHelp(string id, RemoveReasonDto removeReason);
		Task<ServiceResult<string>> GetProfileName();
	}
}
