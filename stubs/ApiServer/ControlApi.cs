// The stand-in's own control endpoint (not part of the company's API) and the maintenance gate it switches.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace ApiServer
{
    /// <summary>
    /// MaintenanceResponseDto as the app reads it from a 503.
    /// </summary>
    public record MaintenanceResult(ApplicationType ApplicationType);

    public record MaintenanceSwitch(bool On, ApplicationType ApplicationType);

    public static class ControlApi
    {
        const string MaintenancePath = "/_control/maintenance";

        public static void Map(WebApplication app)
        {
            app.MapPost(MaintenancePath, (ApiState state, MaintenanceSwitch body) =>
            {
                if (body == null)
                    return Results.BadRequest(new ErrorResult("Send {\"on\": true|false, \"applicationType\": 0|1}."));
                lock (state.Gate)
                {
                    state.Maintenance = body.On;
                    state.MaintenanceApplicationType = body.ApplicationType;
                }
                return Results.NoContent();
            });
        }

        /// <summary>
        /// While maintenance is on, answers 503 to all but POST /account/token and the control endpoint.
        /// </summary>
        public static async Task MaintenanceGate(HttpContext context, RequestDelegate next)
        {
            var state = context.RequestServices.GetRequiredService<ApiState>();
            var request = context.Request;
            var exempt = request.Path.StartsWithSegments(MaintenancePath) ||
                (HttpMethods.IsPost(request.Method) && request.Path.Equals("/account/token", System.StringComparison.OrdinalIgnoreCase));
            bool on;
            ApplicationType type;
            lock (state.Gate)
                (on, type) = (state.Maintenance, state.MaintenanceApplicationType);
            if (on && !exempt)
            {
                context.Response.StatusCode = StatusCodes.Status503ServiceUnavailable;
                await context.Response.WriteAsJsonAsync(new MaintenanceResult(type));
                return;
            }
            await next(context);
        }
    }
}
