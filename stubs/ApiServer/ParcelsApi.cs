// The stand-in of the mobileapi's parcels and visitors: the parcels of the resident's apartment (incoming
// ones registered by the site, outgoing ones registered by the resident), the shipment types and
// companies, and the resident's visitors. Seeded from seed.parcels.json, then kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace ApiServer
{
    /// <summary>
    /// The app's ShipmentStatus and VisitorStatus; sent as numbers, seeded by name.
    /// </summary>
    public enum ParcelStatus
    {
        Pending = 1,
        Sent,
        DeliveryWaiting,
        Delivered
    }

    public enum VisitorState
    {
        Active = 1,
        Waiting,
        Exited
    }

    /// <summary>
    /// KeyValueDto (shipment types) and ShipmentCompanyDto as the app reads them.
    /// </summary>
    public record ShipmentTypeRecord(int Id, string ExternalId, string Value);

    public record ShipmentCompanyRecord(string Id, string Value);

    public class ParcelRecord
    {
        public string Guid { get; set; }
        /// <summary>
        /// The profile (the resident's membership of a site through one apartment) it belongs to.
        /// </summary>
        public int ProfileId { get; set; }
        public bool IsOutgoing { get; set; }
        public DateTime CreateDate { get; set; }
        public ParcelStatus Status { get; set; }
        public int TypeId { get; set; }
        public string CompanyId { get; set; }
        public string SenderName { get; set; }
        public string SenderPhoneNumber { get; set; }
        public string SenderAddress { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhoneNumber { get; set; }
        public string ReceiverAddress { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingLink { get; set; }
        public string Description { get; set; }
        public string ManagerDescription { get; set; }
        public DateTime? RecipientDate { get; set; }
        public string RecipientName { get; set; }
    }

    public class VisitorRecord
    {
        public string Guid { get; set; }
        public int ProfileId { get; set; }
        public string Name { get; set; }
        public string PlateNumber { get; set; }
        public DateTime? ExpectedDateOfEntry { get; set; }
        public DateTime? DateOfEntry { get; set; }
        public DateTime? DateOfExit { get; set; }
        public VisitorState Status { get; set; }
    }

    /// <summary>
    /// The body of a new outgoing parcel (OutgoingShipmentCreateDto) and of a change to one
    /// (OutgoingShipmentUpdateDto); what a change may not touch (type, company, status) is not read.
    /// </summary>
    public record OutgoingParcelInput(string ExternalId, int TypeId, string CompanyExternalId, DateTime? CreateDate, string ReceiverName,
        string ReceiverPhoneNumber, string ReceiverAddress, string TrackingNumber, string TrackingLink, string Description);

    public record ShipmentResult(string ExternalId, string FullName, DateTime Date, ParcelStatus Status);

    public record IncomingShipmentResult(string ExternalId, string CompanyName, string SenderName, string ReceiverName, string SenderPhoneNumber,
        string SenderAddress, DateTime CreateDate, DateTime? RecipientDate, string RecipientName, string Description, string ManagerDescription,
        ParcelStatus Status, string TypeName);

    public record OutgoingShipmentResult(string ExternalId, DateTime CreateDate, ParcelStatus Status, string TypeName, string CompanyName,
        string ReceiverName, string ReceiverPhoneNumber, string ReceiverAddress, string TrackingNumber, string TrackingLink,
        string ManagerDescription, string Description);

    public record VisitorResult(string ExternalId, string Name, string ApartmentName, string PlateNumber, DateTime? ExpectedDateOfEntry,
        DateTime? DateOfEntry, DateTime? DateOfExit, VisitorState Status);

    public class ParcelsState
    {
        public List<ShipmentTypeRecord> Types { get; set; } = new List<ShipmentTypeRecord>();
        public List<ShipmentCompanyRecord> Companies { get; set; } = new List<ShipmentCompanyRecord>();
        public List<ParcelRecord> Parcels { get; set; } = new List<ParcelRecord>();
        public List<VisitorRecord> Visitors { get; set; } = new List<VisitorRecord>();

        public readonly object Gate = new object();

        public static ParcelsState Load(string seedPath)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            return JsonSerializer.Deserialize<ParcelsState>(File.ReadAllText(seedPath), options) ?? throw new InvalidDataException("Empty seed: " + seedPath);
        }
    }

    public static class ParcelsApi
    {
        public static void Map(RouteGroupBuilder mobileApi, string seedPath)
        {
            var state = ParcelsState.Load(seedPath);
            var api = mobileApi.MapGroup("").RequireBearer();

            api.MapGet("/packages/types", () => { lock (state.Gate) return Results.Json(state.Types.ToList()); });
            api.MapGet("/packages/companies", () => { lock (state.Gate) return Results.Json(state.Companies.ToList()); });

            api.MapGet("/packages/{direction}", (HttpContext http, string direction, int take = 20, int skip = 0) =>
                WithProfile(http, profile =>
                {
                    if (!TryDirection(direction, out var outgoing))
                        return Results.NotFound();
                    lock (state.Gate)
                        return Results.Json(state.Parcels.Where(p => p.ProfileId == profile.Id && p.IsOutgoing == outgoing)
                            .OrderByDescending(p => p.CreateDate).Skip(skip).Take(take)
                            .Select(p => new ShipmentResult(p.Guid, p.ReceiverName, p.CreateDate, p.Status)).ToList());
                }));

            api.MapGet("/packages/{direction}/{id}", (HttpContext http, string direction, string id) =>
                WithProfile(http, profile =>
                {
                    if (!TryDirection(direction, out var outgoing))
                        return Results.NotFound();
                    lock (state.Gate)
                    {
                        var p = state.Parcels.FirstOrDefault(x => x.Guid == id && x.ProfileId == profile.Id && x.IsOutgoing == outgoing);
                        if (p == null)
                            return NotFound();
                        var type = state.Types.FirstOrDefault(t => t.Id == p.TypeId)?.Value;
                        var company = state.Companies.FirstOrDefault(c => c.Id == p.CompanyId)?.Value;
                        return outgoing
                            ? Results.Json(new OutgoingShipmentResult(p.Guid, p.CreateDate, p.Status, type, company, p.ReceiverName, p.ReceiverPhoneNumber,
                                p.ReceiverAddress, p.TrackingNumber, p.TrackingLink, p.ManagerDescription, p.Description))
                            : Results.Json(new IncomingShipmentResult(p.Guid, company, p.SenderName, p.ReceiverName, p.SenderPhoneNumber, p.SenderAddress,
                                p.CreateDate, p.RecipientDate, p.RecipientName, p.Description, p.ManagerDescription, p.Status, type));
                    }
                }));

            api.MapPost("/packages/outgoing", (HttpContext http, OutgoingParcelInput body) =>
                WithProfile(http, profile =>
                {
                    lock (state.Gate)
                    {
                        if (state.Types.All(t => t.Id != body.TypeId))
                            return Results.BadRequest(new ErrorResult("Choose a shipment method."));
                        if (state.Companies.All(c => c.Id != body.CompanyExternalId))
                            return Results.BadRequest(new ErrorResult("Choose a shipment company."));
                        if (MissingReceiver(body) is IResult missing)
                            return missing;
                        var id = string.IsNullOrEmpty(body.ExternalId) || state.Parcels.Any(p => p.Guid == body.ExternalId) ? Guid.NewGuid().ToString() : body.ExternalId;
                        var parcel = new ParcelRecord { Guid = id, ProfileId = profile.Id, IsOutgoing = true, Status = ParcelStatus.Pending, TypeId = body.TypeId, CompanyId = body.CompanyExternalId };
                        Apply(parcel, body);
                        state.Parcels.Add(parcel);
                        return Results.Json(id);
                    }
                }));

            api.MapPut("/packages/outgoing/{id}", (HttpContext http, string id, OutgoingParcelInput body) =>
                WithProfile(http, profile =>
                {
                    lock (state.Gate)
                    {
                        var parcel = state.Parcels.FirstOrDefault(p => p.Guid == id && p.ProfileId == profile.Id && p.IsOutgoing);
                        if (parcel == null)
                            return NotFound();
                        if (parcel.Status == ParcelStatus.Sent)
                            return Results.BadRequest(new ErrorResult("A sent parcel can no longer be changed."));
                        if (MissingReceiver(body) is IResult missing)
                            return missing;
                        Apply(parcel, body);
                        return Results.Json(id);
                    }
                }));

            api.MapDelete("/packages/outgoing/{id}", (HttpContext http, string id) =>
                WithProfile(http, profile =>
                {
                    lock (state.Gate)
                    {
                        var parcel = state.Parcels.FirstOrDefault(p => p.Guid == id && p.ProfileId == profile.Id && p.IsOutgoing);
                        if (parcel == null)
                            return NotFound();
                        if (parcel.Status == ParcelStatus.Sent)
                            return Results.BadRequest(new ErrorResult("A sent parcel can no longer be deleted."));
                        state.Parcels.Remove(parcel);
                        return Results.Json(id);
                    }
                }));

            api.MapGet("/visitors", (HttpContext http, int take = 20, int skip = 0) =>
                WithProfile(http, profile =>
                {
                    var apiState = http.RequestServices.GetRequiredService<ApiState>();
                    string apartmentName;
                    lock (apiState.Gate)
                    {
                        var apartment = apiState.Apartments.First(a => a.Id == profile.ApartmentId);
                        apartmentName = $"{apartment.Block} Block, No {apartment.Number}";
                    }
                    lock (state.Gate)
                        return Results.Json(state.Visitors.Where(v => v.ProfileId == profile.Id)
                            .OrderByDescending(v => v.ExpectedDateOfEntry ?? v.DateOfEntry).Skip(skip).Take(take)
                            .Select(v => new VisitorResult(v.Guid, v.Name, apartmentName, v.PlateNumber, v.ExpectedDateOfEntry, v.DateOfEntry, v.DateOfExit, v.Status))
                            .ToList());
                }));
        }

        /// <summary>
        /// Runs the handler for the active profile the ProfileId header names, when it is the caller's.
        /// </summary>
        static IResult WithProfile(HttpContext http, Func<ProfileRecord, IResult> handler)
        {
            var state = http.RequestServices.GetRequiredService<ApiState>();
            var user = http.CurrentUser();
            int.TryParse(http.Request.Headers["ProfileId"].ToString(), out var profileId);
            ProfileRecord profile;
            lock (state.Gate)
                profile = state.ActiveProfilesOf(user.Id).FirstOrDefault(p => p.Id == profileId);
            return profile == null
                ? Results.Json(new ErrorResult("No active profile of yours was given."), statusCode: StatusCodes.Status403Forbidden)
                : handler(profile);
        }

        static bool TryDirection(string direction, out bool outgoing)
        {
            outgoing = direction == "outgoing";
            return outgoing || direction == "incoming";
        }

        static IResult NotFound() => Results.NotFound(new ErrorResult("The parcel was not found."));

        static IResult MissingReceiver(OutgoingParcelInput body) =>
            body.CreateDate == null || string.IsNullOrWhiteSpace(body.ReceiverName) || string.IsNullOrWhiteSpace(body.ReceiverPhoneNumber) || string.IsNullOrWhiteSpace(body.ReceiverAddress)
                ? Results.BadRequest(new ErrorResult("The date and the recipient's name, phone number and address are required."))
                : null;

        static void Apply(ParcelRecord parcel, OutgoingParcelInput body)
        {
            parcel.CreateDate = body.CreateDate.Value;
            parcel.ReceiverName = body.ReceiverName;
            parcel.ReceiverPhoneNumber = body.ReceiverPhoneNumber;
            parcel.ReceiverAddress = body.ReceiverAddress;
            parcel.TrackingNumber = body.TrackingNumber;
            parcel.TrackingLink = body.TrackingLink;
            parcel.Description = body.Description;
        }
    }
}
