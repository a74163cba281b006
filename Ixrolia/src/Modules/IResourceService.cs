/*
 * Declares one asynchronous call fetching app resources for a given language.
 */
using System.Threading.Tasks;

using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Models;

namespace Ixrolia.Modules
{
	public interface IResourceService
	{
		Task<ServiceResult<AppResourcesDto>> GetResources(LanguageDto language);
	}
}
