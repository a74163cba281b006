// The stand-in API's bearer check: endpoints that need a login answer 401 without a token it issued.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace ApiServer
{
    public static class BearerAuth
    {
        const string UserKey = "ApiServer.User";

        /// <summary>
        /// Puts the check in front of an endpoint or a whole group; the handler then reads
        /// HttpContext.CurrentUser().
        /// </summary>
        public static TBuilder RequireBearer<TBuilder>(this TBuilder builder) where TBuilder : IEndpointConventionBuilder =>
            builder.AddEndpointFilter(async (context, next) =>
            {
                var http = context.HttpContext;
                var state = http.RequestServices.GetRequiredService<ApiState>();
                UserRecord user;
                lock (state.Gate)
                    user = state.UserOfAccessToken(TokenOf(http.Request));
                if (user == null)
                {
                    http.Response.Headers.WWWAuthenticate = "Bearer";
                    return Results.Json(new ErrorResult("Authorization has been denied for this request."), statusCode: StatusCodes.Status401Unauthorized);
                }
                http.Items[UserKey] = user;
                return await next(context);
            });

        public static UserRecord CurrentUser(this HttpContext http) => (UserRecord)http.Items[UserKey];

        static string TokenOf(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
        }
    }

    /// <summary>
    /// The error body the app reads into NotSuccessHttpResult.
    /// </summary>
    public record ErrorResult(string Message);
}
