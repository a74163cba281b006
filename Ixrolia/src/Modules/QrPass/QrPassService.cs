/*
 * Fetches the user's QR pass site profiles as a list of SiteItem, wrapping the request in the
 * builder's fallback and retry policies.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Polly;

namespace Ixrolia.Modules.QrPass
{
    public class QrPassService : BaseService, IQrPassService
    {
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        public async Task<ServiceResult<List<SiteItem>>> GetOfflineQrCode()
        {
            // Task.Run builds and sends the request on a thread-pool thread rather than on the
            // caller's thread.
            return await Task.Run(async () =>
            {
                return await new ApiCallerBuilder<List<SiteItem>>("me/qrpass/profiles", new ApiRequestHelper<List<SiteItem>>())
                    .UseFallBackPolicy()
                    .UseRetryPolicy()
                    .GetAsync();
            });
        }
    }
}
