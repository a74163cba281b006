/*
 * Declares asynchronous special-offer operations: VelledorLife status, user info, joining and
 * contract text, campaign categories, lists, details, forms and joining, external services, and
 * two further text documents.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.SpecialOffers.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.SpecialOffers
{
    public interface ISpecialOfferService
    {
        Task<ServiceResult<VelledorLifeStatusDto>> GetVelledorLifeStatus();
        Task<ServiceResult<VelledorLifeFormDto>> GetVelledorLifeUserInfo();
        Task<ServiceResult<object>> JoinVelledorLife(VelledorLifeFormDto form);
        Task<ServiceResult<List<CampaignCategoryDto>>> GetCampaignCategories();
        /// <summary>
        /// take and skip default to 0, categoryId to -1, isApplied to null and
        /// includeCampaignOfTheMonth to true. A call that passes only marketingType uses all of
        /// these defaults.
        /// </summary>
        Task<ServiceResult<List<CampaignDto>>> GetCampaigns(CampaignType marketingType, int take = 0, int skip = 0, int categoryId = -1, bool? isApplied = null, bool includeCampaignOfTheMonth = true);
        Task<ServiceResult<ExternalServiceDto>> GetExternalServices();
        Task<ServiceResult<CampaignDetailDto>> GetCampaignDetail(string externalId);
        Task<ServiceResult<CampaignFormDto>> GetCampaignForm(string externalId);
        /// <summary>
        /// JoinCampaign takes the same CampaignFormDto type that GetCampaignForm returns.
        /// </summary>
        Task<ServiceResult<CampaignResultDto>> JoinCampaign(CampaignFormDto form);
        /// <summary>
        /// Contract texts come back as plain strings; only the VelledorLife one is chosen by
        /// ContractType.
        /// </summary>
        Task<ServiceResult<string>> GetVelledorLifeContract(ContractType type);
        Task<ServiceResult<string>> GetInformationText();
        Task<ServiceResult<string>> GetCommercialElectronicAutContract();
    }
}
