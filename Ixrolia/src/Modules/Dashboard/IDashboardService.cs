/*
 * Contract for the dashboard, supplying the dashboard DTO and the in-app message info as two
 * separate asynchronous calls.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Dashboard.Models;
using Ixrolia.Modules.InAppMessage;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Dashboard
{
    public interface IDashboardService
    {
        Task<ServiceResult<DashboardDto>> GetDashboard();

        Task<ServiceResult<InAppMessageDto>> GetInAppMessageInfo();
    }
}
