/*
 * Fetches the home tab's balance data and the user's current in-app message from the backend. Each
 * request goes through an ApiCallerBuilder with fallback and retry policies and runs on a
 * thread-pool task.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.Dashboard.Models;
using Ixrolia.Modules.InAppMessage;

namespace Ixrolia.Modules.Dashboard
{
    public class DashboardService : BaseService, IDashboardService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// Task.Run unwraps the task that the lambda returns, so the caller awaits the GetAsync
        /// result directly and not a task wrapped in a task.
        /// </summary>
        public Task<ServiceResult<DashboardDto>> GetDashboard()
            => Task.Run(() => new ApiCallerBuilder<DashboardDto>("me/dashboard", new ApiRequestHelper<DashboardDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The message the user has not answered yet; none gives no data.
        /// </summary>
        public Task<ServiceResult<InAppMessageDto>> GetInAppMessageInfo()
            => Task.Run(() => new ApiCallerBuilder<InAppMessageDto>("mobile-big-dialogs/current", new ApiRequestHelper<InAppMessageDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());
    }
}
