/*
 * Declares one asynchronous call returning site items for the offline QR code.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Entities;

namespace Ixrolia.Modules.QrPass
{
	public interface IQrPassService
	{
		Task<ServiceResult<List<SiteItem>>> GetOfflineQrCode();
	}
}
