// The stand-in of the mobileapi: the app's downloadable texts per culture.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    /// <summary>
    /// AppResourcesDto and ResourceDto as the app reads them (IsEnabled is read as IsRegisterDisabled).
    /// </summary>
    public record AppResourcesResult(System.DateTime LastUpdateDate, bool IsEnabled, List<ResourceResult> Resources);

    public record ResourceResult(string Key, string Value);

    public static class MobileApi
    {
        public static void Map(RouteGroupBuilder mobileApi)
        {
            mobileApi.MapGet("/resources", (ApiState state, string culture = null) =>
            {
                lock (state.Gate)
                    return Results.Json(new AppResourcesResult(state.ResourcesUpdatedAt, state.RegisterDisabled,
                        state.ResourcesOf(culture).Select(r => new ResourceResult("Velledor.Ixrolia." + r.Key, r.Value)).ToList()));
            });
        }
    }
}
