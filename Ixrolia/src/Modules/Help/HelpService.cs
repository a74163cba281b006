/*
 * Wraps a set of help-board HTTP routes behind IHelpService, one method per route. Each method
 * builds a fresh ApiCallerBuilder typed to the payload it expects, chains UseFallBackPolicy and
 * then UseRetryPolicy, and finishes with a GET, POST or PUT inside Task.Run. Apart from the
 * END_POINT path inherited through BaseService, the methods share no state. Each call creates its
 * own builder and request helper, so the methods can be called in any order.
 */
using Ixrolia.Core.Service;
using Ixrolia.Helper;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Help
{
    public class HelpService : BaseService, IHelpService
    {
        /// <summary>
        /// Returns the same fixed path on every read, while each method below passes only a
        /// relative route such as "board/contract" to its builder.
        /// </summary>
        protected override string END_POINT { get => "/mobile/ixrolia/service.aspx"; }

        public Task<ServiceResult<HelpDetailDto>> GetHelp(string id)
        {
            // Task.Run starts the builder chain on a thread-pool thread, so the caller gets a task
            // back before the request is built or sent.
            return Task.Run(() =>
            {
                // The id is appended to the route as is, so "abc" gives "board/help/abc". A null
                // id concatenates as an empty string and gives "board/help/".
                return new ApiCallerBuilder<HelpDetailDto>("board/help/" + id, new ApiRequestHelper<HelpDetailDto>())
                        .UseFallBackPolicy()
                        .UseRetryPolicy().GetAsync();
            });
        }

        public Task<ServiceResult<string>> GetAgreementText()
        {
            return Task.Run(() => new ApiCallerBuilder<string>("board/contract", new ApiRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy().GetAsync());
        }

        public Task<ServiceResult<string>> GetPrivacyPolicyText()
        {
            return Task.Run(() => new ApiCallerBuilder<string>("board/information-text", new ApiRequestHelper<string>())
                                .UseFallBackPolicy()
                                .UseRetryPolicy().GetAsync());
        }

        public Task<ServiceResult<List<ReportReasonDto>>> GetReportReasons()
        {
            return Task.Run(() => new ApiCallerBuilder<List<ReportReasonDto>>("board/complaint-reasons", new ApiRequestHelper<List<ReportReasonDto>>())
                                .UseFallBackPolicy()
                                .UseRetryPolicy().GetAsync());
        }

        public Task<ServiceResult<List<SelectableKeyValueDto>>> GetHelpRemoveReasons()
        {
            return Task.Run(() => new ApiCallerBuilder<List<SelectableKeyValueDto>>("board/help/unpublish-reasons", new ApiRequestHelper<List<SelectableKeyValueDto>>())
                                .UseFallBackPolicy()
                                .UseRetryPolicy().GetAsync());
        }


        public Task<ServiceResult<object>> CreateHelp(HelpDto help)
        {
            // The help DTO is handed to PostAsync as the request body. Changes to an existing help
            // go through UpdateHelp, which sends the same DTO type with PutAsync on the
            // id-specific route.
            return Task.Run(() => new ApiCallerBuilder<object>("board/help", new ApiRequestHelper<object>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy().PostAsync(help));
        }
        public Task<ServiceResult<object>> UpdateHelp(string helpId, HelpDto help)
        {
            return Task.Run(() => new ApiCallerBuilder<object>("board/help/" + helpId, new ApiRequestHelper<object>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy().PutAsync(help));
        }
        public Task<ServiceResult<object>> ReportHelp(string id, ReportReasonPostDto reportReasonPost)
        {
            // Route example: id "42" gives "board/help/42/complaint", and the chosen reason object
            // is posted as the body.
            return Task.Run(() => new ApiCallerBuilder<object>("board/help/" + id + "/complaint", new ApiRequestHelper<object>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy().PostAsync(reportReasonPost));
        }

        public Task<ServiceResult<object>> PublishHelp(string id)
        {
            // PutAsync is called with no argument here, unlike UnPublishHelp, which sends the
            // removal reason as the body of its PUT.
            return Task.Run(() => new ApiCallerBuilder<object>("board/help/" + id + "/publish", new ApiRequestHelper<object>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy().PutAsync());
        }

        public Task<ServiceResult<object>> UnPublishHelp(string id, RemoveReasonDto removeReason)
        {
            return Task.Run(() => new ApiCallerBuilder<object>("board/help/" + id + "/unpublish", new ApiRequestHelper<object>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy().PutAsync(removeReason));
        }

        public Task<ServiceResult<string>> GetProfileName()
        {
            // Typed as a plain string result, like the agreement and privacy-policy texts, rather
            // than a DTO.
            return Task.Run(() => new ApiCallerBuilder<string>("board/profile-name", new ApiRequestHelper<string>())
                                   .UseFallBackPolicy()
                                   .UseRetryPolicy().GetAsync());
        }
       
    }
}
