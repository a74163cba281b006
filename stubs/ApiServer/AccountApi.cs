// The stand-in of the account API: token (password and refresh_token grants), the logged-in user and their site profiles.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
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

    /// <summary>
    /// Ixrolia.Entities.SiteItem: one of the user's site profiles.
    /// </summary>
    public record SiteItemResult(int SiteId, string SiteName, int ProfileId, string ProfileName, ProfileType ProfileType, ProfileState State,
        ApplicationType Application, string SiteGuid, string ProfileGuid, string CardNumber, int? RefreshInterval, string QrInfo);

    public static class AccountApi
    {
        public static void Map(RouteGroupBuilder account)
        {
            account.MapPost("/token", Token);
            account.MapGet("/me", (HttpContext http, ApiState state) =>
            {
                lock (state.Gate)
                    return Results.Json(UserOf(state, http.CurrentUser()));
            }).RequireBearer();
            account.MapGet("/me/profiles", (HttpContext http, ApiState state,
                [FromQuery(Name = "state")] ProfileState profileState = ProfileState.All, ProfileType type = ProfileType.All) =>
            {
                lock (state.Gate)
                    return Results.Json(ProfilesOf(state, http.CurrentUser(), profileState, type));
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
            var hasAccount = state.ActiveProfilesOf(u.Id).Any();
            return new UserResult(u.Fullname, u.Locale, u.ContactLocale, u.Type, u.EmailAddress, u.EmailCredentialId, u.PhoneCredentialId,
                u.IsEmailAddressVerified, u.PhoneNumber, u.ImageUrl, hasAccount, hasAccount ? state.UnpaidTotalOf(u.Id) : null,
                u.HasCampaignSmsSubscription, u.HasCampaignEmailSubscription, u.IsManager, u.Guid);
        }

        /// <summary>
        /// The user's profiles with their sites; state and type 0 (All) match any.
        /// </summary>
        static List<SiteItemResult> ProfilesOf(ApiState state, UserRecord u, ProfileState profileState, ProfileType type) =>
            state.ProfilesOf(u.Id)
                .Where(p => (profileState == ProfileState.All || p.State == profileState) && (type == ProfileType.All || p.Type == type))
                .OrderBy(p => p.Id)
                .Select(p =>
                {
                    var site = state.Sites.First(s => s.Id == p.SiteId);
                    return new SiteItemResult(site.Id, site.Name, p.Id, p.Name, p.Type, p.State, site.Application, site.Guid, p.Guid,
                        p.CardNumber, p.RefreshInterval, p.QrInfo);
                })
                .ToList();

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
