/*
 * Declares asynchronous visitor operations: paged listing, detail by external id, calling a valet
 * for a visitor, and saving, updating and deleting visitors.
 */
using Ixrolia.Core.Service;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Visitor
{
    public interface IVisitorService
    {
        /// <summary>
        /// skip defaults to 0, which is the first page.
        /// </summary>
        Task<ServiceResult<List<VisitorDto>>> GetVisitors(int take, int skip = 0);
        Task<ServiceResult<VisitorDetailDto>> GetVisitor(string externalId);
        Task<ServiceResult<string>> CallValet(string visitorExternalId);
        Task<ServiceResult<object>> SaveVisitor(VisitorCreateDto visitor);
        Task<ServiceResult<object>> UpdateVisitor(VisitorUpdateDto visitor);
        Task<ServiceResult<object>> DeleteVisitor(string externalId);
    }
}
