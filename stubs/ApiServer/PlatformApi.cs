// The device's part of each request the app sends: its id (DeviceInfo) and language (Language) headers, read back at /_control/platform/requests.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
    public record PlatformRequest(string Method, string Path, string DeviceInfo, string Language);

    public static class PlatformApi
    {
        public static void Map(WebApplication app)
        {
            var requests = new List<PlatformRequest>();

            app.Use(async (context, next) =>
            {
                var request = context.Request;
                if (!request.Path.StartsWithSegments("/_control"))
                {
                    lock (requests)
                        requests.Add(new PlatformRequest(request.Method, request.Path, request.Headers["DeviceInfo"], request.Headers["Language"]));
                }
                await next(context);
            });

            // Every request the app sent, oldest first.
            app.MapGet("/_control/platform/requests", () =>
            {
                lock (requests)
                    return Results.Ok(requests.ToList());
            });
        }
    }
}
