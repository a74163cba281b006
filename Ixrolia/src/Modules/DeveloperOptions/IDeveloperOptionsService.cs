/*
 * Declares two asynchronous reads in ServiceResult: environment entries for API types and
 * key-value channels.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Entities;

namespace Ixrolia.Modules.DeveloperOptions
{
	public interface IDeveloperOptionsService
	{
		Task<ServiceResult<List<EnvironmentDto>>> GetApiTypes();
		Task<ServiceResult<List<KeyValueDto>>> GetChannels();
	}
}
