/*
 * Fetches the app's texts for one language with a GET on the resources endpoint. The language's
 * culture code goes in as the culture parameter.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Models;

namespace Ixrolia.Modules
{
    /// <summary>
    /// The app's texts in a language.
    /// </summary>
    public class ResourceService : BaseService, IResourceService
    {
        protected override string END_POINT => "resources";

        /// <summary>
        /// CultureCode is read inside Task.Run, so a null language faults the returned task rather
        /// than throwing at the call.
        /// </summary>
        public Task<ServiceResult<AppResourcesDto>> GetResources(LanguageDto language)
            => Task.Run(() => new ApiCallerBuilder<AppResourcesDto>(END_POINT, new ApiRequestHelper<AppResourcesDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("culture", language.CultureCode)));
    }
}
