// The stand-in of the account API: token (password and refresh_token grants) and the logged-in user.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    /// <summary>
    /// AuthenticationResponseDto as the app reads it.
    /// </summary>
    public record TokenResult(
        [property: JsonPropertyName("access_token")] string AccessToken,
        [property: JsonPropertyName("refresh_token")] string RefreshToken,
        [property: JsonPropertyName("expires_in")] int ExpiresIn,
        [property: JsonPropertyName("token_type")] string TokenType);

    /// <summary>
    /// Ixrolia.Entities.User.
    /// </summary>
    public record UserResult(string Fullname, string Locale, string ContactLocale, int Type, string EmailAddress,
        int? EmailCredentialId, int? PhoneCredentialId, bool IsEmailAddressVerified, string PhoneNumber, string ImageUrl,
        bool IsCurrentAccount, decimal? CurrentAccountTotal, bool HasCampaignSmsSubscription, bool HasCampaignEmailSubscription,
        bool IsManager, string Guid);

    public static class AccountApi
    {
        public static void Map(RouteGroupBuilder account)
        {
            account.MapPost("/token", Token);
            account.MapGet("/user", (HttpContext http, ApiState state) =>
            {
                lock (state.Gate)
                    return Results.Json(UserOf(state, http.CurrentUser()));
            }).RequireBearer();
        }

        /// <summary>
        /// Takes AuthenticationRequestDto's fields (username, password, refresh_token, grant_type)
        /// form-encoded or as JSON.
        /// </summary>
        static async Task<IResult> Token(HttpRequest request, ApiState state)
        {
            var fields = await FieldsOf(request);
            fields.TryGetValue("grant_type", out var grantType);
            lock (state.Gate)
            {
                int userId;
                switch (grantType)
                {
                    case "password":
                        var user = state.FindByCredential(fields.GetValueOrDefault("username"), fields.GetValueOrDefault("password"));
                        if (user == null)
                            return Results.BadRequest(new ErrorResult("The user name or password is incorrect."));
                        userId = user.Id;
                        break;
                    case "refresh_token":
                        var owner = state.UseRefreshToken(fields.GetValueOrDefault("refresh_token"));
                        if (owner == null)
                            return Results.BadRequest(new ErrorResult("The refresh token is invalid or has been used."));
                        userId = owner.Value;
                        break;
                    default:
                        return Results.BadRequest(new ErrorResult("Unsupported grant_type: " + grantType));
                }
                var (access, refresh) = state.IssueTokens(userId);
                return Results.Json(new TokenResult(access, refresh, state.TokenLifetimeSeconds, "bearer"));
            }
        }

        static UserResult UserOf(ApiState state, UserRecord u)
        {
            var hasAccount = state.ProfilesOf(u.Id).Any();
            return new UserResult(u.Fullname, u.Locale, u.ContactLocale, u.Type, u.EmailAddress, u.EmailCredentialId, u.PhoneCredentialId,
                u.IsEmailAddressVerified, u.PhoneNumber, u.ImageUrl, hasAccount, hasAccount ? state.UnpaidTotalOf(u.Id) : null,
                u.HasCampaignSmsSubscription, u.HasCampaignEmailSubscription, u.IsManager, u.Guid);
        }

        static async Task<Dictionary<string, string>> FieldsOf(HttpRequest request)
        {
            if (request.HasFormContentType)
                return (await request.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString());
            var fields = new Dictionary<string, string>();
            try
            {
                using var json = await JsonDocument.ParseAsync(request.Body);
                if (json.RootElement.ValueKind == JsonValueKind.Object)
                    foreach (var p in json.RootElement.EnumerateObject())
                        fields[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.ValueKind == JsonValueKind.Null ? null : p.Value.GetRawText();
            }
            catch (JsonException)
            {
            }
            return fields;
        }
    }
}
