/*
 * Declares asynchronous ticket operations: paged ticket lists filtered by completion, detail and
 * messages by external id, creating tickets and messages, and deleting tickets. It also declares
 * key-value lookups for areas, apartments, types, departments and demand types.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Ticket.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Ticket
{
    public interface ITicketService
    {
        Task<ServiceResult<List<TicketDto>>> GetTickets(int take, int skip = 0, bool isCompleted = false);
        Task<ServiceResult<TicketDetailDto>> GetTicket(string externalId);
        Task<ServiceResult<List<KeyValueDto>>> GetAreas();
        Task<ServiceResult<List<KeyValueDto>>> GetApartments();
        Task<ServiceResult<List<KeyValueDto>>> GetTypes();
        Task<ServiceResult<List<KeyValueDto>>> GetDepartments();
        Task<ServiceResult<MessageInfoDto>> GetMessages(string ticketExternalId);
        Task<ServiceResult<object>> CreateTicket(TicketCreateDto ticket);
        Task<ServiceResult<MessageDto>> CreateMessage(MessageSendDto message);
        Task<ServiceResult<object>> DeleteTicket(string externalId);
        /// <summary>
        /// Demand types are looked up at three levels: the first by an int type id, and the lower
        /// two by an external id string.
        /// </summary>
        Task<ServiceResult<List<KeyValueDto>>> GetDemandTypes(int typeId);
        Task<ServiceResult<List<KeyValueDto>>> GetSubDemandTypes(string externalId);
        Task<ServiceResult<List<KeyValueDto>>> GetSecondSubDemandTypes(string externalId);
    }
}
