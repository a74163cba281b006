/*
 * Each method wraps one ticket API call in Task.Run, building a fresh ApiCallerBuilder for a
 * relative path with an ApiRequestHelper and the fallback and retry policies, then sending GET,
 * POST or DELETE. Results come back as ServiceResult, so callers check Success instead of catching
 * exceptions. The lookups for the create form (areas, apartments, types, departments and demand
 * types) all go through GetList, which returns key-value pairs.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Ticket.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Ticket
{
    /// <summary>
    /// The user's requests at the current site on the mobile API, each call run like AdService's:
    /// a fresh ApiCallerBuilder with fallback and retry policies, off the calling thread.
    /// </summary>
    public class TicketService : BaseService, ITicketService
    {
        /// <summary>
        /// The service's base address on the mobile API; the builder calls below pass only the
        /// resource path after it.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// Paging uses take and skip, sent as query strings, and isCompleted picks the completed or
        /// the up-to-date list; take 20 with skip 40 asks for rows 41 to 60. bool.ToString sends
        /// "True" or "False".
        /// </summary>
        public Task<ServiceResult<List<TicketDto>>> GetTickets(int take, int skip = 0, bool isCompleted = false)
            => Task.Run(() => new ApiCallerBuilder<List<TicketDto>>("tickets", new ApiRequestHelper<List<TicketDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("isCompleted", isCompleted.ToString()), new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));

        /// <summary>
        /// The external id is appended to the path as given.
        /// </summary>
        public Task<ServiceResult<TicketDetailDto>> GetTicket(string externalId)
            => Task.Run(() => new ApiCallerBuilder<TicketDetailDto>("tickets/" + externalId, new ApiRequestHelper<TicketDetailDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<KeyValueDto>>> GetAreas() => GetList("tickets/areas");

        public Task<ServiceResult<List<KeyValueDto>>> GetApartments() => GetList("tickets/apartments");

        public Task<ServiceResult<List<KeyValueDto>>> GetTypes() => GetList("tickets/types");

        public Task<ServiceResult<List<KeyValueDto>>> GetDepartments() => GetList("tickets/departments");

        /// <summary>
        /// The only lookup with a query: typeId is sent as a string parameter.
        /// </summary>
        public Task<ServiceResult<List<KeyValueDto>>> GetDemandTypes(int typeId) => GetList("tickets/demand-types", new ApiParameter("typeId", typeId.ToString()));

        /// <summary>
        /// Both sub levels are the children of the demand type whose external id is given.
        /// </summary>
        public Task<ServiceResult<List<KeyValueDto>>> GetSubDemandTypes(string externalId) => GetList("tickets/demand-types/" + externalId + "/sub-types");

        public Task<ServiceResult<List<KeyValueDto>>> GetSecondSubDemandTypes(string externalId) => GetList("tickets/demand-types/" + externalId + "/sub-types");

        /// <summary>
        /// Messages are a sub-resource of the ticket, keyed by its external id.
        /// </summary>
        public Task<ServiceResult<MessageInfoDto>> GetMessages(string ticketExternalId)
            => Task.Run(() => new ApiCallerBuilder<MessageInfoDto>("tickets/" + ticketExternalId + "/messages", new ApiRequestHelper<MessageInfoDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The response body is read as object, so no typed data comes back from a create.
        /// </summary>
        public Task<ServiceResult<object>> CreateTicket(TicketCreateDto ticket)
            => Task.Run(() => new ApiCallerBuilder<object>("tickets", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(ticket));

        /// <summary>
        /// The ticket id for the path is taken from the DTO, which is also posted as the body; the
        /// stored message comes back as a MessageDto.
        /// </summary>
        public Task<ServiceResult<MessageDto>> CreateMessage(MessageSendDto message)
            => Task.Run(() => new ApiCallerBuilder<MessageDto>("tickets/" + message.TicketExternalId + "/messages", new ApiRequestHelper<MessageDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(message));

        /// <summary>
        /// Same path as GetTicket, sent with the DELETE verb.
        /// </summary>
        public Task<ServiceResult<object>> DeleteTicket(string externalId)
            => Task.Run(() => new ApiCallerBuilder<object>("tickets/" + externalId, new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());

        /// <summary>
        /// When no query arguments are given, query is an empty array and not null.
        /// </summary>
        private static Task<ServiceResult<List<KeyValueDto>>> GetList(string path, params ApiParameter[] query)
            => Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>(path, new ApiRequestHelper<List<KeyValueDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(query));
    }
}
