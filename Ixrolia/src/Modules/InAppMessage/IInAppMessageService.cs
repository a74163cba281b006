/*
 * Declares one call that updates an in-app message's status with an interest flag.
 */
using System.Threading.Tasks;

using Ixrolia.Core.Service;

namespace Ixrolia.Modules.InAppMessage
{
	public interface IInAppMessageService
	{
		Task<ServiceResult<object>> UpdateInAppMessageStatus(string mobileBigDialogExternalId, bool isInterest);
	}
}
