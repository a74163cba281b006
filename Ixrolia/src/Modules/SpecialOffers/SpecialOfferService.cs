/*
 * Calls the campaign and membership endpoints and returns each ServiceResult unchanged. The list
 * page uses GetCampaigns, GetCampaignCategories and GetVelledorLifeStatus, and the detail page
 * uses GetCampaignDetail. Applying uses GetCampaignForm and then JoinCampaign, which posts the
 * whole form; its Internal* fields are left out by JsonIgnore. GetCampaigns alone assembles its
 * query parameters, sending isApplied only when given. The rest send a fixed path with at most one
 * parameter. No state is kept between calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.SpecialOffers.Models;

namespace Ixrolia.Modules.SpecialOffers
{
    /// <summary>
    /// Campaigns (the web's "size-ozel-kampanyalar") and the VelledorLife membership, each call
    /// built like the other services: fallback and retry policies, run off the caller's thread.
    /// </summary>
    public class SpecialOfferService : BaseService, ISpecialOfferService
    {
        /// <summary>
        /// Same value as the site finance service; only the relative paths below differ.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// The campaigns list reads this to show the sign-up footer only to users whose status is
        /// NotJoined.
        /// </summary>
        public Task<ServiceResult<VelledorLifeStatusDto>> GetVelledorLifeStatus()
            => Task.Run(() => new ApiCallerBuilder<VelledorLifeStatusDto>("velledorlife/status", new ApiRequestHelper<VelledorLifeStatusDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Returns the same DTO shape that JoinVelledorLife posts, so it can prefill the join form.
        /// </summary>
        public Task<ServiceResult<VelledorLifeFormDto>> GetVelledorLifeUserInfo()
            => Task.Run(() => new ApiCallerBuilder<VelledorLifeFormDto>("velledorlife/user-info", new ApiRequestHelper<VelledorLifeFormDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Posts the whole form as the body to the bare path. The response is read as object.
        /// </summary>
        public Task<ServiceResult<object>> JoinVelledorLife(VelledorLifeFormDto form)
            => Task.Run(() => new ApiCallerBuilder<object>("velledorlife", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(form));

        /// <summary>
        /// The list page prepends its own All entry, with Id -1, to this list.
        /// </summary>
        public Task<ServiceResult<List<CampaignCategoryDto>>> GetCampaignCategories()
            => Task.Run(() => new ApiCallerBuilder<List<CampaignCategoryDto>>("campaigns/categories", new ApiRequestHelper<List<CampaignCategoryDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// isApplied is sent only when given, so null lists applied and not applied campaigns.
        /// </summary>
        public Task<ServiceResult<List<CampaignDto>>> GetCampaigns(CampaignType marketingType, int take = 0, int skip = 0, int categoryId = -1, bool? isApplied = null, bool includeCampaignOfTheMonth = true)
        {
            // The first five parameters are always sent. For example, the Campaign type with take
            // 10, skip 20 and no category sends the enum's integer as marketingType, take=10,
            // skip=20, categoryId=-1 and includeCampaignOfTheMonth=True, as bool.ToString() writes
            // it.
            var parameters = new List<ApiParameter>
            {
                new ApiParameter("marketingType", ((int)marketingType).ToString()),
                new ApiParameter("take", take.ToString()),
                new ApiParameter("skip", skip.ToString()),
                new ApiParameter("categoryId", categoryId.ToString()),
                new ApiParameter("includeCampaignOfTheMonth", includeCampaignOfTheMonth.ToString())
            };
            // Sent as True or False, in the same text form as includeCampaignOfTheMonth.
            if (isApplied.HasValue)
                parameters.Add(new ApiParameter("isApplied", isApplied.Value.ToString()));

            return Task.Run(() => new ApiCallerBuilder<List<CampaignDto>>("campaigns", new ApiRequestHelper<List<CampaignDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(parameters.ToArray()));
        }

        /// <summary>
        /// Returns a single object rather than a list.
        /// </summary>
        public Task<ServiceResult<ExternalServiceDto>> GetExternalServices()
            => Task.Run(() => new ApiCallerBuilder<ExternalServiceDto>("campaigns/external-services", new ApiRequestHelper<ExternalServiceDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The external id is appended to the path as given.
        /// </summary>
        public Task<ServiceResult<CampaignDetailDto>> GetCampaignDetail(string externalId)
            => Task.Run(() => new ApiCallerBuilder<CampaignDetailDto>("campaigns/" + externalId, new ApiRequestHelper<CampaignDetailDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The result still needs AddValidations before its fields are checked.
        /// </summary>
        public Task<ServiceResult<CampaignFormDto>> GetCampaignForm(string externalId)
            => Task.Run(() => new ApiCallerBuilder<CampaignFormDto>("campaigns/" + externalId + "/form", new ApiRequestHelper<CampaignFormDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The id comes from the form itself, so the form loaded by GetCampaignForm carries it back
        /// to the join path.
        /// </summary>
        public Task<ServiceResult<CampaignResultDto>> JoinCampaign(CampaignFormDto form)
            => Task.Run(() => new ApiCallerBuilder<CampaignResultDto>("campaigns/" + form.ExternalId + "/join", new ApiRequestHelper<CampaignResultDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(form));

        /// <summary>
        /// The contract kind is sent as its enum's integer under type, and the answer is read as a
        /// plain string.
        /// </summary>
        public Task<ServiceResult<string>> GetVelledorLifeContract(ContractType type)
            => Task.Run(() => new ApiCallerBuilder<string>("velledorlife/contract", new ApiRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("type", ((int)type).ToString())));

        /// <summary>
        /// Read as a plain string, like the contracts.
        /// </summary>
        public Task<ServiceResult<string>> GetInformationText()
            => Task.Run(() => new ApiCallerBuilder<string>("campaigns/information-text", new ApiRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Takes no parameters; the text is read as a plain string.
        /// </summary>
        public Task<ServiceResult<string>> GetCommercialElectronicAutContract()
            => Task.Run(() => new ApiCallerBuilder<string>("campaigns/commercial-electronic-contract", new ApiRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());
    }
}
