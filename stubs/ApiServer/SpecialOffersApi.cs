// The stand-in of the special offers (campaigns) part of the mobileapi: VelledorLife status, campaigns with types and categories, the partner service, campaign forms and applications.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    /// <summary>
    /// The app's CampaignType; CampaignOfTheMonth asks for the campaigns flagged of the month, of any type.
    /// </summary>
    public enum CampaignType { Campaign, B2B, B2C, Concierge, Insurance, CampaignOfTheMonth, PremiumCampaign, CampaignAndMarket }

    public enum MembershipStatus { NotJoined = 1, Pending, Joined, Suspended }

    public record ImageRecord(string Url, double Width, double Height);

    public record FormControlRecord(int InputType, bool IsRequired, bool IsEnabled);

    public class CampaignRecord
    {
        public string ExternalId { get; set; }
        public string Title { get; set; }
        public string ShortName { get; set; }
        public string ShortTitle { get; set; }
        public string Description { get; set; }
        public string MobileImageUrl { get; set; }
        public CampaignType MarketingType { get; set; }
        public bool IsCampaignOfTheMonth { get; set; }
        public int CategoryId { get; set; }
        public ImageRecord Image { get; set; }
        public string Content { get; set; }
        public string PromoCode { get; set; }
        public string PromoUrl { get; set; }
        public List<FormControlRecord> FormControls { get; set; } = new List<FormControlRecord>();
    }

    public record CategoryRecord(int Id, string Name);

    public record MemberRecord(int UserId, MembershipStatus Status, bool HasConciergePermission, bool HasInsurancePermission);

    public record ApplicationRecord(int UserId, string CampaignExternalId, Dictionary<string, string> Fields, bool HasMailPermission, DateTime CreatedAt);

    /// <summary>
    /// CampaignDto, CampaignDetailDto (Status 1 Used = applied, 2 NotUsed), VelledorLifeStatusDto and
    /// ExternalServiceDto as the app reads them.
    /// </summary>
    public record CampaignResult(string ExternalId, CampaignType MarketingType, string Title, bool IsApplicable, ImageRecord Image, string PromoUrl,
        string ShortName, string ShortTitle, string Description, string MobileImageUrl);

    public record CampaignDetailResult(string ExternalId, string Title, string Content, ImageRecord Image, string PromoUrl, string PromoCode,
        CampaignType Type, int Status, bool IsReferable);

    public record VelledorLifeStatusResult(MembershipStatus Status, bool HasConciergePermission, bool HasInsurancePermission, string VelledorLifeText);

    public record ExternalServiceResult(string Url);

    public record JoinResult(string Message);

    public class SpecialOffersState
    {
        public List<CategoryRecord> Categories { get; set; } = new List<CategoryRecord>();
        public List<CampaignRecord> Campaigns { get; set; } = new List<CampaignRecord>();
        public List<MemberRecord> Members { get; set; } = new List<MemberRecord>();
        /// <summary>
        /// The banner's text per membership status.
        /// </summary>
        public Dictionary<MembershipStatus, string> StatusTexts { get; set; } = new Dictionary<MembershipStatus, string>();
        public string ExternalServiceUrl { get; set; }
        public List<ApplicationRecord> Applications { get; set; } = new List<ApplicationRecord>();

        public readonly object Gate = new object();

        public bool HasApplied(int userId, string campaignExternalId) =>
            Applications.Any(a => a.UserId == userId && a.CampaignExternalId == campaignExternalId);
    }

    public static class SpecialOffersApi
    {
        /// <summary>
        /// The form's fields by CampaignFormInputType (1..13), named as CampaignFormDto posts them.
        /// </summary>
        static readonly string[] FieldNames = { null, "FullName", "SiteName", "ApartmentNo", "EmailAddress", "PhoneNumber", "IdentityNumber",
            "City", "District", "Address", "VehiclePlate", "VehicleBrand", "VehicleModel", "VehicleYear" };

        public static void Map(RouteGroupBuilder mobileApi)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            var offers = JsonSerializer.Deserialize<SpecialOffersState>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.specialoffers.json")), options);

            mobileApi.MapGet("/velledorlife/status", (HttpContext http) =>
            {
                lock (offers.Gate)
                {
                    var member = offers.Members.FirstOrDefault(m => m.UserId == http.CurrentUser().Id)
                        ?? new MemberRecord(0, MembershipStatus.NotJoined, false, false);
                    return Results.Json(new VelledorLifeStatusResult(member.Status, member.HasConciergePermission, member.HasInsurancePermission,
                        offers.StatusTexts.GetValueOrDefault(member.Status)));
                }
            }).RequireBearer();

            mobileApi.MapGet("/campaigns/categories", () =>
            {
                lock (offers.Gate)
                    return Results.Json(offers.Categories);
            }).RequireBearer();

            mobileApi.MapGet("/campaigns/external-services", () =>
            {
                lock (offers.Gate)
                    return Results.Json(new ExternalServiceResult(offers.ExternalServiceUrl));
            }).RequireBearer();

            // Campaigns of a type in seed order; take 0 is all, categoryId -1 any category, isApplied
            // (when sent) only those the user has or hasn't applied for.
            mobileApi.MapGet("/campaigns", (HttpContext http, CampaignType marketingType, int take = 0, int skip = 0, int categoryId = -1,
                bool? isApplied = null, bool includeCampaignOfTheMonth = true) =>
            {
                var userId = http.CurrentUser().Id;
                lock (offers.Gate)
                {
                    var campaigns = offers.Campaigns
                        .Where(c => marketingType == CampaignType.CampaignOfTheMonth ? c.IsCampaignOfTheMonth
                            : c.MarketingType == marketingType && (includeCampaignOfTheMonth || !c.IsCampaignOfTheMonth))
                        .Where(c => categoryId == -1 || c.CategoryId == categoryId)
                        .Where(c => isApplied == null || offers.HasApplied(userId, c.ExternalId) == isApplied)
                        .Skip(skip);
                    if (take > 0)
                        campaigns = campaigns.Take(take);
                    return Results.Json(campaigns.Select(c => new CampaignResult(c.ExternalId, c.MarketingType, c.Title,
                        !offers.HasApplied(userId, c.ExternalId), c.Image, c.PromoUrl, c.ShortName, c.ShortTitle, c.Description, c.MobileImageUrl)).ToList());
                }
            }).RequireBearer();

            mobileApi.MapGet("/campaigns/{externalId}", (HttpContext http, string externalId) =>
            {
                lock (offers.Gate)
                {
                    var c = offers.Campaigns.FirstOrDefault(x => x.ExternalId == externalId);
                    if (c == null)
                        return Results.Json(new ErrorResult("The campaign was not found."), statusCode: StatusCodes.Status404NotFound);
                    return Results.Json(new CampaignDetailResult(c.ExternalId, c.Title, c.Content, c.Image, c.PromoUrl, c.PromoCode, c.MarketingType,
                        offers.HasApplied(http.CurrentUser().Id, c.ExternalId) ? 1 : 2, false));
                }
            }).RequireBearer();

            // The form with the user's details filled in from their account and the current site profile.
            mobileApi.MapGet("/campaigns/{externalId}/form", (HttpContext http, ApiState state, string externalId) =>
            {
                var user = http.CurrentUser();
                var known = new Dictionary<string, string> { ["FullName"] = user.Fullname, ["EmailAddress"] = user.EmailAddress, ["PhoneNumber"] = user.PhoneNumber };
                lock (state.Gate)
                {
                    var profile = state.ProfilesOf(user.Id).FirstOrDefault(p => p.Id.ToString() == http.Request.Headers["ProfileId"].ToString());
                    var apartment = state.Apartments.FirstOrDefault(a => a.Id == profile?.ApartmentId);
                    known["SiteName"] = state.Sites.FirstOrDefault(s => s.Id == profile?.SiteId)?.Name;
                    known["ApartmentNo"] = apartment == null ? null : apartment.Block + "-" + apartment.Number;
                }
                lock (offers.Gate)
                {
                    var c = offers.Campaigns.FirstOrDefault(x => x.ExternalId == externalId);
                    if (c == null)
                        return Results.Json(new ErrorResult("The campaign was not found."), statusCode: StatusCodes.Status404NotFound);
                    var form = new Dictionary<string, object>
                    {
                        ["ExternalId"] = c.ExternalId, ["Title"] = c.Title, ["Image"] = c.Image, ["Type"] = c.MarketingType, ["FormControls"] = c.FormControls
                    };
                    foreach (var control in c.FormControls)
                        form[FieldNames[control.InputType]] = known.GetValueOrDefault(FieldNames[control.InputType]);
                    return Results.Json(form);
                }
            }).RequireBearer();

            // Stores the application; a required field left empty or a second application is refused.
            mobileApi.MapPost("/campaigns/{externalId}/join", (HttpContext http, string externalId, Dictionary<string, JsonElement> body) =>
            {
                var fields = (body ?? new Dictionary<string, JsonElement>()).ToDictionary(f => f.Key, f => f.Value.ValueKind == JsonValueKind.String ? f.Value.GetString() : f.Value.GetRawText(),
                    StringComparer.OrdinalIgnoreCase);
                var userId = http.CurrentUser().Id;
                lock (offers.Gate)
                {
                    var c = offers.Campaigns.FirstOrDefault(x => x.ExternalId == externalId);
                    if (c == null)
                        return Results.Json(new ErrorResult("The campaign was not found."), statusCode: StatusCodes.Status404NotFound);
                    if (offers.HasApplied(userId, externalId))
                        return Results.BadRequest(new ErrorResult("You have already applied for this campaign."));
                    var missing = c.FormControls.FirstOrDefault(f => f.IsRequired && string.IsNullOrWhiteSpace(fields.GetValueOrDefault(FieldNames[f.InputType])));
                    if (missing != null)
                        return Results.BadRequest(new ErrorResult(FieldNames[missing.InputType] + " is required."));
                    var values = c.FormControls.Select(f => FieldNames[f.InputType]).Append("MoreInfo").ToDictionary(n => n, n => fields.GetValueOrDefault(n));
                    offers.Applications.Add(new ApplicationRecord(userId, externalId, values, fields.GetValueOrDefault("HasMailPermission") == "true", DateTime.UtcNow));
                    return Results.Json(new JoinResult("Your application for " + c.Title + " has been received."));
                }
            }).RequireBearer();
        }
    }
}
