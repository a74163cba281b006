// The stand-in of the account module's API: sign-up, the user's own details, credentials and opt-ins, the verification codes it sends and checks, joining and leaving sites, impersonation; seeded from seed.account.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace ApiServer
{
    /// <summary>
    /// PhoneMaskDto as the app reads it.
    /// </summary>
    public record PhoneMaskResult(string Name, string Code, string Mask, string DisplayIconName);

    public record ImpersonateBody(string Username);
    public record NewUserBody(string FullName, string Password, string VerificationCode, string PhoneNumber, string EmailAddress, bool CampaignMailNotification, bool CampaignSmsNotification);
    public record UserUpdateBody(string FullName, string Locale, string ContactLocale, bool HasCampaignSmsSubscription, bool HasCampaignEmailSubscription);
    public record CredentialBody(string Value, int Type, int ContactPreference, string VerificationCode);
    public record CodeBody(string Credential, int CredentialType, string VerificationCode);
    public record PreferenceBody(int ContactPreference, bool PushNotificationPreference);
    public record PasswordBody(string CurrentPassword, string NewPassword, string Password);
    public record CultureBody(string Culture);
    public record JoinBody(string ApartmentExternalId, string UnitExternalId, string Description);

    /// <summary>
    /// The module's own state: its seed's users and profiles join ApiState's; the codes sent go to
    /// an outbox the tests read as the user reads the SMS or e-mail.
    /// </summary>
    public class AccountModuleState
    {
        public List<PhoneMaskResult> PhoneMasks { get; set; } = new List<PhoneMaskResult>();
        public List<UserRecord> Users { get; set; } = new List<UserRecord>();
        public List<ProfileRecord> Profiles { get; set; } = new List<ProfileRecord>();
        public Dictionary<string, Dictionary<string, string>> Resources { get; set; } = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The last code sent to each credential, by Key.
        /// </summary>
        public Dictionary<string, string> SentCodes { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Users who turned push notifications off.
        /// </summary>
        public HashSet<int> PushOff { get; } = new HashSet<int>();
    }

    public static class AccountModuleApi
    {
        public static void Map(WebApplication app)
        {
            var state = app.Services.GetRequiredService<ApiState>();
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            var module = JsonSerializer.Deserialize<AccountModuleState>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.account.json")), options);
            lock (state.Gate)
            {
                state.Users.AddRange(module.Users);
                state.Profiles.AddRange(module.Profiles);
                foreach (var (culture, texts) in module.Resources)
                    foreach (var (key, text) in texts)
                        state.Resources[culture][key] = text;
            }

            IResult Locked(Func<IResult> handler)
            {
                lock (state.Gate)
                    return handler();
            }

            app.MapGet("/_control/verification-codes/{credential}", (string credential) =>
                Locked(() => module.SentCodes.TryGetValue(Key(credential), out var code) ? Results.Json(code) : Results.NotFound()));
            app.MapGet("/mobileapi/search/phone-masks", () => Locked(() => Results.Json(module.PhoneMasks)));

            var account = app.MapGroup("/account");
            account.MapPost("/verification/preflight", (CodeBody body) => Locked(() =>
                UserOf(state, body.Credential) != null ? Error("This phone number or e-mail address is used by another account.") : Results.Ok()));
            account.MapPost("/verification/code", (CodeBody body) => Locked(() =>
            {
                if (Key(body.Credential).Length == 0)
                    return Error("A phone number or e-mail address is needed.");
                module.SentCodes[Key(body.Credential)] = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                return Results.Ok();
            }));
            account.MapPost("/verification/code/verify", (CodeBody body) => Locked(() =>
                Results.Json(module.SentCodes.TryGetValue(Key(body.Credential), out var code) && code == body.VerificationCode)));

            account.MapPost("/register", (NewUserBody body) => Locked(() =>
            {
                var credential = body.PhoneNumber ?? body.EmailAddress;
                if (string.IsNullOrWhiteSpace(body.FullName) || string.IsNullOrEmpty(body.Password) || credential == null)
                    return Error("A name, a password and a phone number or e-mail address are needed.");
                if (UserOf(state, body.PhoneNumber) != null || UserOf(state, body.EmailAddress) != null)
                    return Error("An account with this phone number or e-mail address exists.");
                if (!UseCode(module, credential, body.VerificationCode))
                    return Error("The verification code is incorrect.");
                state.Users.Add(new UserRecord
                {
                    Id = state.Users.Max(u => u.Id) + 1,
                    Guid = Guid.NewGuid().ToString(),
                    Fullname = body.FullName.Trim(),
                    EmailAddress = body.EmailAddress,
                    PhoneNumber = body.PhoneNumber,
                    Password = body.Password,
                    Locale = "en-US",
                    ContactLocale = "en-US",
                    Type = 1,
                    EmailCredentialId = body.EmailAddress == null ? null : NextCredentialId(state),
                    PhoneCredentialId = body.PhoneNumber == null ? null : NextCredentialId(state) + 1,
                    IsEmailAddressVerified = body.PhoneNumber == null,
                    HasCampaignSmsSubscription = body.CampaignSmsNotification,
                    HasCampaignEmailSubscription = body.CampaignMailNotification
                });
                return Results.Ok();
            }));

            account.MapPost("/token/impersonate", (HttpContext http, ImpersonateBody body) => Locked(() =>
            {
                if (http.CurrentUser().Type < 90)
                    return Error("Only staff users can impersonate another user.", StatusCodes.Status403Forbidden);
                var target = UserOf(state, body.Username);
                if (target == null)
                    return Error("No user has this e-mail address or phone number.", StatusCodes.Status404NotFound);
                var (access, refresh) = state.IssueTokens(target.Id);
                return Results.Json(new TokenResult(access, refresh, state.TokenLifetimeSeconds, "bearer"));
            })).RequireBearer();

            var me = account.MapGroup("/me").RequireBearer();
            me.MapPut("", (HttpContext http, UserUpdateBody body) => Locked(() =>
            {
                if (string.IsNullOrWhiteSpace(body.FullName))
                    return Error("The name can't be empty.");
                var u = http.CurrentUser();
                (u.Fullname, u.Locale, u.ContactLocale) = (body.FullName.Trim(), body.Locale ?? u.Locale, body.ContactLocale ?? u.ContactLocale);
                (u.HasCampaignSmsSubscription, u.HasCampaignEmailSubscription) = (body.HasCampaignSmsSubscription, body.HasCampaignEmailSubscription);
                return Results.Json(u.Fullname);
            }));
            me.MapPut("/culture", (HttpContext http, CultureBody body) => Locked(() => { http.CurrentUser().Locale = body.Culture; return Results.Ok(); }));
            me.MapPut("/password", (HttpContext http, PasswordBody body) => Locked(() =>
            {
                var u = http.CurrentUser();
                if (u.Password != body.CurrentPassword || string.IsNullOrEmpty(body.NewPassword))
                    return Error("The current password is incorrect or the new one is empty.");
                u.Password = body.NewPassword;
                return Results.Ok();
            }));
            me.MapPost("/delete", (HttpContext http, PasswordBody body) => Locked(() =>
            {
                var u = http.CurrentUser();
                if (u.Password != body.Password)
                    return Error("The password is incorrect.");
                state.Users.Remove(u);
                state.Profiles.RemoveAll(p => p.UserId == u.Id);
                return Results.Ok();
            }));

            me.MapGet("/subscriptions/sms", (HttpContext http) => Locked(() => Results.Json(http.CurrentUser().HasCampaignSmsSubscription ? 1 : 0)));
            me.MapGet("/subscriptions/email", (HttpContext http) => Locked(() => Results.Json(http.CurrentUser().HasCampaignEmailSubscription ? 1 : 0)));
            me.MapGet("/subscriptions/push", (HttpContext http) => Locked(() => Results.Json(!module.PushOff.Contains(http.CurrentUser().Id))));
            me.MapPut("/subscriptions/sms", (HttpContext http, PreferenceBody body) => Locked(() => { http.CurrentUser().HasCampaignSmsSubscription = body.ContactPreference != 0; return Results.Ok(); }));
            me.MapPut("/subscriptions/email", (HttpContext http, PreferenceBody body) => Locked(() => { http.CurrentUser().HasCampaignEmailSubscription = body.ContactPreference != 0; return Results.Ok(); }));
            me.MapPut("/subscriptions/push", (HttpContext http, PreferenceBody body) => Locked(() =>
            {
                if (body.PushNotificationPreference)
                    module.PushOff.Remove(http.CurrentUser().Id);
                else
                    module.PushOff.Add(http.CurrentUser().Id);
                return Results.Ok();
            }));

            // A credential is the user's e-mail address (type 0) or phone number (type 1); adding or
            // changing one takes the code sent to the new value.
            me.MapPost("/credentials", (HttpContext http, CredentialBody body) => Locked(() =>
                SetCredential(state, module, http.CurrentUser(), body.Type == 1, body, body.ContactPreference != 0)));
            me.MapPut("/credentials/{id:int}", (HttpContext http, int id, CredentialBody body) => Locked(() =>
            {
                var u = http.CurrentUser();
                return id == u.PhoneCredentialId || id == u.EmailCredentialId
                    ? SetCredential(state, module, u, id == u.PhoneCredentialId, body, null)
                    : Error("No such credential.", StatusCodes.Status404NotFound);
            }));
            me.MapDelete("/credentials/{id:int}", (HttpContext http, int id) => Locked(() =>
            {
                var u = http.CurrentUser();
                if (u.PhoneCredentialId == null || u.EmailCredentialId == null)
                    return Error("The only credential of an account can't be removed.");
                if (id == u.PhoneCredentialId)
                    (u.PhoneNumber, u.PhoneCredentialId) = (null, null);
                else if (id == u.EmailCredentialId)
                    (u.EmailAddress, u.EmailCredentialId) = (null, null);
                else
                    return Error("No such credential.", StatusCodes.Status404NotFound);
                return Results.Json("The credential is removed.");
            }));

            // Memberships: joining a matched (passive) profile or an apartment asks the site's
            // management (pending); a pending request can be withdrawn; leaving ends an active one.
            foreach (var apsis in new[] { "", "/apsis" })
            {
                me.MapDelete($"/profiles{apsis}/pending/{{profileId:int}}", (HttpContext http, int profileId, int siteId) => Locked(() =>
                    state.Profiles.RemoveAll(p => p.UserId == http.CurrentUser().Id && p.Id == profileId && p.SiteId == siteId && p.State == ProfileState.Pending) > 0
                        ? Results.NoContent() : Error("No such request to join.", StatusCodes.Status404NotFound)));
                me.MapPost($"/profiles{apsis}/{{profileGuid}}/join", (HttpContext http, string profileGuid) => Locked(() =>
                {
                    var profile = state.ProfilesOf(http.CurrentUser().Id).FirstOrDefault(p => p.Guid == profileGuid && p.State == ProfileState.Passive);
                    if (profile == null)
                        return Error("No such matched site.", StatusCodes.Status404NotFound);
                    profile.State = ProfileState.Pending;
                    return Results.NoContent();
                }));
                me.MapPost($"/profiles{apsis}/join", (HttpContext http, JoinBody body) => Locked(() =>
                {
                    var u = http.CurrentUser();
                    var apartment = state.Apartments.FirstOrDefault(a => a.Guid == (body.ApartmentExternalId ?? body.UnitExternalId));
                    if (apartment == null)
                        return Error("No such apartment.", StatusCodes.Status404NotFound);
                    if (state.ProfilesOf(u.Id).Any(p => p.ApartmentId == apartment.Id))
                        return Error("You are already a member of this apartment or asked to be.");
                    state.Profiles.Add(new ProfileRecord { Id = state.Profiles.Max(p => p.Id) + 1, Guid = Guid.NewGuid().ToString(), UserId = u.Id, SiteId = apartment.SiteId, ApartmentId = apartment.Id, Name = "Owner", State = ProfileState.Pending });
                    return Results.NoContent();
                }));
            }
            me.MapDelete("/profiles/{profileId:int}", (HttpContext http, int profileId, int siteId) => Locked(() =>
                state.Profiles.RemoveAll(p => p.UserId == http.CurrentUser().Id && p.Id == profileId && p.SiteId == siteId && p.State == ProfileState.Active) > 0
                    ? Results.NoContent() : Error("You are not a member of this site.", StatusCodes.Status404NotFound)));
        }

        static IResult SetCredential(ApiState state, AccountModuleState module, UserRecord u, bool isPhone, CredentialBody body, bool? campaigns)
        {
            var other = UserOf(state, body.Value);
            if (other != null && other != u)
                return Error("This phone number or e-mail address is used by another account.");
            if (!UseCode(module, body.Value, body.VerificationCode))
                return Error("The verification code is incorrect.");
            if (isPhone)
                (u.PhoneNumber, u.PhoneCredentialId, u.HasCampaignSmsSubscription) = (body.Value, u.PhoneCredentialId ?? NextCredentialId(state), campaigns ?? u.HasCampaignSmsSubscription);
            else
                (u.EmailAddress, u.EmailCredentialId, u.IsEmailAddressVerified, u.HasCampaignEmailSubscription) = (body.Value, u.EmailCredentialId ?? NextCredentialId(state), true, campaigns ?? u.HasCampaignEmailSubscription);
            return Results.Json("The credential is saved.");
        }

        /// <summary>
        /// A credential as the server compares it: an e-mail address in lower case, a phone number
        /// as its national digits ("+90 555 123 45 67", "0555 123 4567" and "5551234567" are one).
        /// </summary>
        static string Key(string credential)
        {
            if (string.IsNullOrWhiteSpace(credential))
                return "";
            if (credential.Contains('@'))
                return credential.Trim().ToLowerInvariant();
            var digits = new string(credential.Where(char.IsDigit).ToArray());
            return (digits.Length == 12 && digits.StartsWith("90") ? digits.Substring(2) : digits).TrimStart('0');
        }

        static UserRecord UserOf(ApiState state, string credential) =>
            Key(credential) is var key && key.Length > 0 ? state.Users.FirstOrDefault(u => Key(u.EmailAddress) == key || Key(u.PhoneNumber) == key) : null;

        /// <summary>
        /// A code is good once.
        /// </summary>
        static bool UseCode(AccountModuleState module, string credential, string code) =>
            module.SentCodes.TryGetValue(Key(credential), out var sent) && sent == code && module.SentCodes.Remove(Key(credential));

        static int NextCredentialId(ApiState state) =>
            state.Users.SelectMany(u => new[] { u.EmailCredentialId ?? 0, u.PhoneCredentialId ?? 0 }).Max() + 1;

        static IResult Error(string message, int statusCode = StatusCodes.Status400BadRequest) => Results.Json(new ErrorResult(message), statusCode: statusCode);
    }
}
