/*
 * Fetches the report list through an ApiCallerBuilder keyed "reports", chaining the builder's
 * fallback and retry steps before the GET. The view model uses the Success flag and Data list of
 * the ServiceResult it returns.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Helper;
using Ixrolia.Modules.Reports.Models;
using Ixrolia.Utility;
using Polly;
using Polly.Fallback;
using Polly.Retry;

namespace Ixrolia.Modules.Reports
{
    public class ReportsService : BaseService, IReportsService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        public Task<ServiceResult<List<ReportDto>>> GetReports()
        {
            // Task.Run unwraps the inner task, so callers await the GetAsync result itself, which
            // is started off the calling thread.
            return Task.Run(() => new ApiCallerBuilder<List<ReportDto>>("reports",
                                                                        new ApiRequestHelper<List<ReportDto>>())
                                                          .UseFallBackPolicy()
                                                          .UseRetryPolicy()
                                                          .GetAsync());
        }
    }
}
