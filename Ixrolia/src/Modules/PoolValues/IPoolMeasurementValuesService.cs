/*
 * Declares one asynchronous call returning the pool list in a ServiceResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Ixrolia.Core.Service;

namespace Ixrolia.Modules.PoolValues
{
	public interface IPoolMeasurementValuesService
	{
		Task<ServiceResult<List<PoolDto>>> GetPools();
	}
}
