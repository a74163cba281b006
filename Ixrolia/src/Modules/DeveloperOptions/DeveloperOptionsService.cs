/*
 * Supplies the developer options page with two lists built in memory rather than fetched: the
 * environments come from EnvironmentManager.Environments, and the channels are generated numbers.
 * Each list is returned in a ServiceResult marked successful, produced inside a thread-pool task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;

namespace Ixrolia.Modules.DeveloperOptions
{
    public class DeveloperOptionsService : BaseService, IDeveloperOptionsService
    {
        protected override string END_POINT => "mobile/ixrolia/service.aspx";

        public Task<ServiceResult<List<EnvironmentDto>>> GetApiTypes()
        {
            return Task.Run(() =>
            {
                ServiceResult<List<EnvironmentDto>> result = new ServiceResult<List<EnvironmentDto>>
                {
                    Data = EnvironmentManager.Environments,
                    Success = true
                };
                
                return result;
            });
        }

        public Task<ServiceResult<List<KeyValueDto>>> GetChannels()
        {
            return Task.Run(() =>
            {
                ServiceResult<List<KeyValueDto>> result = new ServiceResult<List<KeyValueDto>>();
                
                // Builds channels 0 through 19, each with Id equal to its number and Value set to
                // its decimal text, for example Id 7 with Value "7".
                result.Data = Enumerable.Range(0, 20)
                    .Select(x => new KeyValueDto()
                    {
                        Id = x,
                        Value = x.ToString()
                    })
                    .ToList();
                
                result.Success = true;
                return result;
            });
        }
    }
}
