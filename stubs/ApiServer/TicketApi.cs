// The stand-in of the requests (tickets) API under /mobileapi/tickets: the user's requests per site with their messages, and what the new-request form picks from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
    /// <summary>
    /// The app's TicketStatus; seeded by name or number, sent as a number.
    /// </summary>
    public enum TicketStatus
    {
        Pending = 1, Checking, Deferred, Completed, Rejected, Delivered, Plan, WaitingUserResponse, NotCompleted, InProgress, NotCovered
    }

    public class TicketMessageRecord
    {
        public string UserName { get; set; }
        public string Message { get; set; }
        public DateTime CreatedAt { get; set; }
        public bool IsSystemMessage { get; set; }
    }

    public class TicketRecord
    {
        public string ExternalId { get; set; }
        public int UserId { get; set; }
        public int SiteId { get; set; }
        public int ApartmentId { get; set; }
        public int TypeId { get; set; }
        public string DemandTypeId { get; set; }
        public string SubDemandTypeId { get; set; }
        public string SecondSubDemandTypeId { get; set; }
        public int DepartmentId { get; set; }
        public int AreaId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public TicketStatus Status { get; set; } = TicketStatus.Pending;
        public DateTime CreatedAt { get; set; }
        public List<TicketMessageRecord> Messages { get; set; } = new List<TicketMessageRecord>();
    }

    /// <summary>
    /// A demand type: the first level under a request type, the lower ones under their parent.
    /// </summary>
    public class DemandTypeRecord
    {
        public string ExternalId { get; set; }
        public int TypeId { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The app's KeyValueDto.
    /// </summary>
    public record TicketKeyValueResult(int Id, string ExternalId, string Value);

    public record TicketResult(string ExternalId, string Title, string TypeName, string ApartmentName, DateTime CreatedAt, TicketStatus Status);

    public record TicketDetailResult(string Title, string CreatedDate, TicketStatus Status, string ApartmentName, string TypeName, string DemandType,
        string SubDemandType, string SecondSubDemandType, string RelatedDepartmentName, string AreaName, string Description, bool CanCancel);

    public record MessageInfoResult(string TicketTitle, TicketStatus TicketStatus, DateTime TicketCreateDate, List<TicketMessageRecord> TicketMessages);

    /// <summary>
    /// The app's TicketCreateDto and MessageSendDto as sent.
    /// </summary>
    public record TicketCreateBody(int ApartmentId, int TypeId, string DemandTypeId, string SubDemandTypeId, string SecondSubDemandTypeId,
        int DepartmentId, int AreaId, string Title, string Description);

    public record MessageSendBody(string Message);

    public class TicketState
    {
        public List<TicketKeyValueResult> Types { get; set; } = new List<TicketKeyValueResult>();
        public List<DemandTypeRecord> DemandTypes { get; set; } = new List<DemandTypeRecord>();
        public List<TicketKeyValueResult> Departments { get; set; } = new List<TicketKeyValueResult>();
        public List<TicketKeyValueResult> Areas { get; set; } = new List<TicketKeyValueResult>();
        public List<TicketRecord> Tickets { get; set; } = new List<TicketRecord>();

        /// <summary>
        /// A request is done once the management has closed it one way or the other.
        /// </summary>
        public static bool IsCompleted(TicketStatus status) => status is TicketStatus.Completed or TicketStatus.Rejected or
            TicketStatus.Delivered or TicketStatus.NotCompleted or TicketStatus.NotCovered;
    }

    public static class TicketApi
    {
        public static void Map(WebApplication app)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            var tickets = JsonSerializer.Deserialize<TicketState>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.ticket.json")), options);
            var group = app.MapGroup("/mobileapi/tickets").RequireBearer();

            group.MapGet("", (HttpContext http, ApiState state, int take, int skip = 0, bool isCompleted = false) =>
            {
                lock (state.Gate)
                    return Results.Json(TicketsOf(http, tickets)
                        .Where(t => TicketState.IsCompleted(t.Status) == isCompleted)
                        .OrderByDescending(t => t.CreatedAt).Skip(skip).Take(take)
                        .Select(t => new TicketResult(t.ExternalId, t.Title, Name(tickets.Types, t.TypeId), ApartmentName(state, t.ApartmentId), t.CreatedAt, t.Status))
                        .ToList());
            });
            group.MapGet("/types", () => tickets.Types);
            group.MapGet("/departments", () => tickets.Departments);
            group.MapGet("/areas", () => tickets.Areas);
            group.MapGet("/apartments", (HttpContext http, ApiState state) =>
            {
                lock (state.Gate)
                    return state.ActiveProfilesOf(http.CurrentUser().Id).Where(p => p.SiteId == SiteOf(http))
                        .Select(p => new TicketKeyValueResult(p.ApartmentId, state.Apartments.First(a => a.Id == p.ApartmentId).Guid, ApartmentName(state, p.ApartmentId)))
                        .ToList();
            });
            group.MapGet("/demand-types", (int typeId) => Levels(tickets.DemandTypes.Where(d => d.ParentId == null && d.TypeId == typeId)));
            group.MapGet("/demand-types/{id}/sub-types", (string id) => Levels(tickets.DemandTypes.Where(d => d.ParentId == id)));

            group.MapGet("/{id}", (HttpContext http, ApiState state, string id) =>
            {
                lock (state.Gate)
                {
                    var t = TicketsOf(http, tickets).FirstOrDefault(x => x.ExternalId == id);
                    return t == null ? NotFound() : Results.Json(new TicketDetailResult(t.Title, t.CreatedAt.ToString("dd.MM.yyyy HH:mm"), t.Status,
                        ApartmentName(state, t.ApartmentId), Name(tickets.Types, t.TypeId), DemandName(tickets, t.DemandTypeId),
                        DemandName(tickets, t.SubDemandTypeId), DemandName(tickets, t.SecondSubDemandTypeId), Name(tickets.Departments, t.DepartmentId),
                        Name(tickets.Areas, t.AreaId), t.Description, t.Status == TicketStatus.Pending));
                }
            });
            group.MapPost("", (HttpContext http, ApiState state, TicketCreateBody body) =>
            {
                lock (state.Gate)
                {
                    var site = SiteOf(http);
                    if (string.IsNullOrWhiteSpace(body?.Title) || string.IsNullOrWhiteSpace(body.Description))
                        return Results.BadRequest(new ErrorResult("The title and the description are required."));
                    if (tickets.Types.All(x => x.Id != body.TypeId) ||
                        !state.ActiveProfilesOf(http.CurrentUser().Id).Any(p => p.SiteId == site && p.ApartmentId == body.ApartmentId))
                        return Results.BadRequest(new ErrorResult("Choose one of your units and a request type."));
                    var ticket = new TicketRecord
                    {
                        ExternalId = Guid.NewGuid().ToString(), UserId = http.CurrentUser().Id, SiteId = site, ApartmentId = body.ApartmentId,
                        TypeId = body.TypeId, DemandTypeId = body.DemandTypeId, SubDemandTypeId = body.SubDemandTypeId,
                        SecondSubDemandTypeId = body.SecondSubDemandTypeId, DepartmentId = body.DepartmentId, AreaId = body.AreaId,
                        Title = body.Title.Trim(), Description = body.Description.Trim(), CreatedAt = DateTime.Now
                    };
                    tickets.Tickets.Add(ticket);
                    return Results.Json(new { ticket.ExternalId });
                }
            });
            group.MapDelete("/{id}", (HttpContext http, ApiState state, string id) =>
            {
                lock (state.Gate)
                {
                    var t = TicketsOf(http, tickets).FirstOrDefault(x => x.ExternalId == id);
                    if (t == null)
                        return NotFound();
                    if (t.Status != TicketStatus.Pending)
                        return Results.BadRequest(new ErrorResult("This request is being handled and can no longer be cancelled."));
                    tickets.Tickets.Remove(t);
                    return Results.NoContent();
                }
            });
            group.MapGet("/{id}/messages", (HttpContext http, ApiState state, string id) =>
            {
                lock (state.Gate)
                {
                    var t = TicketsOf(http, tickets).FirstOrDefault(x => x.ExternalId == id);
                    return t == null ? NotFound() : Results.Json(new MessageInfoResult(t.Title, t.Status, t.CreatedAt, t.Messages));
                }
            });
            group.MapPost("/{id}/messages", (HttpContext http, ApiState state, string id, MessageSendBody body) =>
            {
                lock (state.Gate)
                {
                    var t = TicketsOf(http, tickets).FirstOrDefault(x => x.ExternalId == id);
                    if (t == null)
                        return NotFound();
                    if (string.IsNullOrWhiteSpace(body?.Message))
                        return Results.BadRequest(new ErrorResult("The message is empty."));
                    var message = new TicketMessageRecord { UserName = http.CurrentUser().Fullname, Message = body.Message.Trim(), CreatedAt = DateTime.Now };
                    t.Messages.Add(message);
                    return Results.Json(message);
                }
            });
        }

        /// <summary>
        /// The signed-in user's requests at the site of the SiteId header.
        /// </summary>
        static IEnumerable<TicketRecord> TicketsOf(HttpContext http, TicketState tickets)
        {
            var site = SiteOf(http);
            var userId = http.CurrentUser().Id;
            return tickets.Tickets.Where(t => t.UserId == userId && t.SiteId == site);
        }

        static int SiteOf(HttpContext http) => int.TryParse(http.Request.Headers["SiteId"], out var site) ? site : 0;

        static IResult NotFound() => Results.NotFound(new ErrorResult("No such request."));

        static string Name(List<TicketKeyValueResult> list, int id) => list.FirstOrDefault(x => x.Id == id)?.Value;

        static string DemandName(TicketState tickets, string id) => tickets.DemandTypes.FirstOrDefault(d => d.ExternalId == id)?.Name;

        static List<TicketKeyValueResult> Levels(IEnumerable<DemandTypeRecord> levels) => levels.Select(d => new TicketKeyValueResult(0, d.ExternalId, d.Name)).ToList();

        static string ApartmentName(ApiState state, int apartmentId) =>
            state.Apartments.FirstOrDefault(a => a.Id == apartmentId) is ApartmentRecord a ? a.Block + "-" + a.Number : null;
    }
}
