/*
 * Contract for fetching two separate contact lists, manager contacts and general contacts, each
 * wrapped in ServiceResult.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Contacts.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Contacts
{
    public interface IContactService
    {
        Task<ServiceResult<List<ManagerContactDto>>> GetManagerContacts();

        Task<ServiceResult<List<ContactDto>>> GetContacts();
    }
}
