// The stand-in of the bookings API (mobileapi reservations/..., me/apartments/apartmentcountcontrol) and of the payment page of paid bookings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
    /// <summary>
    /// A bookable facility of a site, open from Opens to Closes o'clock in one-hour slots; a booking
    /// takes 1 to MaxHours slots, and at most Capacity people are in it at a time. A daily one is
    /// booked by whole days instead (from midnight, 1 to MaxHours of them); its calendar has one row,
    /// at Opens.
    /// </summary>
    public class FacilityRecord
    {
        public string ExternalId { get; set; }
        public int SiteId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double Price { get; set; }
        public string Currency { get; set; }
        public int Capacity { get; set; }
        public int Opens { get; set; }
        public int Closes { get; set; }
        public int MaxHours { get; set; } = 1;
        public bool IsDaily { get; set; }
        public bool IsGuestAccepted { get; set; }
        public bool IsIdentityNumberRequired { get; set; }
        public bool CanPayWithDues { get; set; }
        public string AgreementUrl { get; set; }
        public string InfoMessage { get; set; }
        public string WarningMessage { get; set; }
        public string ImportantMessage { get; set; }
    }

    public class GuestRecord
    {
        public string Name { get; set; }
        public string Surname { get; set; }
        public string IdentityNumber { get; set; }
    }

    /// <summary>
    /// Status and PaymentMethod are the app's numbers: Approved 1, Pending 2 (waiting for its
    /// payment), Completed 3; CreditCard 1, Dues 2.
    /// </summary>
    public class BookingRecord
    {
        public string ExternalId { get; set; }
        public int UserId { get; set; }
        public int ProfileId { get; set; }
        public string FacilityExternalId { get; set; }
        public DateTime Start { get; set; }
        public int Hours { get; set; }
        public int PersonCount { get; set; }
        public List<GuestRecord> Guests { get; set; } = new List<GuestRecord>();
        public string Note { get; set; }
        public int PaymentMethod { get; set; }
        public int Status { get; set; }
        public double Price { get; set; }
        public string PaymentId { get; set; }
        public DateTime End => Start.AddHours(Hours);
    }

    public class ReservationState
    {
        public List<FacilityRecord> Facilities { get; set; } = new List<FacilityRecord>();
        public List<BookingRecord> Bookings { get; set; } = new List<BookingRecord>();
        public readonly object Gate = new object();

        public int FreeAt(FacilityRecord facility, DateTime hour) =>
            facility.Capacity - Bookings.Where(b => b.FacilityExternalId == facility.ExternalId && b.Start <= hour && hour < b.End).Sum(b => b.PersonCount);

        /// <summary>
        /// The 1..MaxHours long bookings from start that fit in the opening hours with room for
        /// the people in each hour (for a daily facility: days from midnight, with room each day).
        /// </summary>
        public List<int> FittingHours(FacilityRecord facility, DateTime start, int people)
        {
            var fitting = new List<int>();
            if (start.Minute != 0 || start.Second != 0 || (facility.IsDaily ? start.Hour != 0 : start.Hour < facility.Opens))
                return fitting;
            for (var n = 1; n <= facility.MaxHours && (facility.IsDaily || start.Hour + n <= facility.Closes)
                && FreeAt(facility, start.AddHours((n - 1) * HoursOf(facility))) >= people; n++)
                fitting.Add(n);
            return fitting;
        }

        /// <summary>
        /// The hours of one step of a booking: a day for a daily facility.
        /// </summary>
        public static int HoursOf(FacilityRecord facility) => facility.IsDaily ? 24 : 1;
    }

    public record FacilityResult(string ExternalId, string Name, string Description, double Price, string Currency, int Capacity);

    public record FacilityDetailResult(string ExternalId, string Name, bool IsDaily, bool IsGuestAccepted, bool IsIdentityNumberRequired,
        string AgreementUrl, bool CanPayWithDues, double Price, string Currency, string InfoMessage, string ImportantMessage, string WarningMessage);

    public record WorkingHourResult(string Time, int FreeSpaceCount);

    public record TimeSlotResult(int Time, string Text, double Price, string DateRange);

    public record ReservationResult(string ExternalId, string FacilityName, int Status, DateTime ReservationStartDate, DateTime ReservationEndDate,
        bool IsDaily, FacilityInfoResult Facility = null, List<GuestInfoResult> Guests = null, string Note = null);

    public record FacilityInfoResult(string Name, bool IsDaily, string InfoMessage, string WarningMessage, string ImportantMessage);

    public record GuestInfoResult(string Name, string Surname);

    public record ReservationPermissionResult(bool IsApartment, string Message);

    public record ReservationCreateBody(string FacilityExternalId, DateTime Date, string Note, int Time, int PersonCount, List<GuestRecord> Guests, int PaymentMethod);

    public record ReservationCreateResult(string PaymentUrl, double Debt);

    public static class ReservationApi
    {
        const int Approved = 1, Pending = 2, CreditCard = 1, Dues = 2;

        public static void Map(WebApplication app)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web);
            var state = JsonSerializer.Deserialize<ReservationState>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.reservation.json")), options);
            var api = app.MapGroup("/mobileapi").RequireBearer();

            api.MapGet("/me/apartments/apartmentcountcontrol", (HttpContext http, ApiState users) =>
            {
                var profile = ProfileOf(http, users);
                return Results.Json(profile?.ApartmentId > 0
                    ? new ReservationPermissionResult(true, null)
                    : new ReservationPermissionResult(false, "Only residents of a flat at this site can make a reservation."));
            });

            api.MapGet("/reservations/facilities", (HttpContext http, ApiState users, int take = 0, int skip = 0) =>
            {
                var siteId = ProfileOf(http, users)?.SiteId;
                lock (state.Gate)
                    return Results.Json(Page(state.Facilities.Where(f => f.SiteId == siteId), take, skip)
                        .Select(f => new FacilityResult(f.ExternalId, f.Name, f.Description, f.Price, f.Currency, f.Capacity)).ToList());
            });

            api.MapGet("/reservations/facilities/{id}", (string id, HttpContext http, ApiState users) =>
            {
                lock (state.Gate)
                {
                    var f = FacilityOf(state, id, http, users);
                    return f == null ? NotFound("facility") : Results.Json(new FacilityDetailResult(f.ExternalId, f.Name, f.IsDaily, f.IsGuestAccepted,
                        f.IsIdentityNumberRequired, f.AgreementUrl, f.CanPayWithDues, f.Price, f.Currency, f.InfoMessage, f.ImportantMessage, f.WarningMessage));
                }
            });

            api.MapGet("/reservations/facilities/{id}/working-hours", (string id, string date, HttpContext http, ApiState users) =>
            {
                if (!DateTime.TryParseExact(date, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                    return Results.BadRequest(new ErrorResult("Send date as dd.MM.yyyy."));
                lock (state.Gate)
                {
                    var f = FacilityOf(state, id, http, users);
                    return f == null ? NotFound("facility") : Results.Json(Enumerable.Range(f.Opens, f.IsDaily ? 1 : f.Closes - f.Opens)
                        .Select(h => new WorkingHourResult($"{h:00}:00", Math.Max(0, state.FreeAt(f, day.AddHours(h))))).ToList());
                }
            });

            api.MapGet("/reservations/facilities/{id}/time-slots", (string id, string date, int personCount, HttpContext http, ApiState users) =>
            {
                if (!DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var start))
                    return Results.BadRequest(new ErrorResult("Send date as yyyy-MM-dd HH:mm:ss."));
                lock (state.Gate)
                {
                    var f = FacilityOf(state, id, http, users);
                    if (f == null)
                        return NotFound("facility");
                    var hours = state.FittingHours(f, start, personCount);
                    return hours.Count == 0
                        ? Results.BadRequest(new ErrorResult($"There is no room for {personCount} people at {start:HH:mm}."))
                        : Results.Json(hours.Select(n => f.IsDaily
                            ? new TimeSlotResult(n, n == 1 ? "1 day" : $"{n} days", f.Price * n, $"{start:dd.MM.yyyy} - {start.AddDays(n - 1):dd.MM.yyyy}")
                            : new TimeSlotResult(n, n == 1 ? "1 hour" : $"{n} hours", f.Price * n, $"{start:dd.MM.yyyy HH:mm} - {start.AddHours(n):HH:mm}")).ToList());
                }
            });

            api.MapPost("/reservations", (ReservationCreateBody body, HttpContext http, ApiState users) =>
            {
                var profile = ProfileOf(http, users);
                decimal debt;
                lock (users.Gate)
                    debt = users.Invoices.Where(i => i.ApartmentId == profile?.ApartmentId).Sum(i => i.Amount - i.PaidAmount);
                var guests = body.Guests ?? new List<GuestRecord>();
                lock (state.Gate)
                {
                    var f = FacilityOf(state, body.FacilityExternalId, http, users);
                    if (f == null)
                        return NotFound("facility");
                    if ((guests.Count > 0 && !f.IsGuestAccepted) || body.PersonCount != guests.Count + 1)
                        return Results.BadRequest(new ErrorResult("The guests do not match this facility or the party size."));
                    if (guests.Any(g => string.IsNullOrWhiteSpace(g.Name) || string.IsNullOrWhiteSpace(g.Surname) || f.IsIdentityNumberRequired && string.IsNullOrWhiteSpace(g.IdentityNumber)))
                        return Results.BadRequest(new ErrorResult("Every guest needs a name, a surname and, here, an identity number."));
                    if (body.PaymentMethod == Dues && !f.CanPayWithDues)
                        return Results.BadRequest(new ErrorResult("This facility cannot be paid with the dues."));
                    if (!state.FittingHours(f, body.Date, body.PersonCount).Contains(body.Time))
                        return Results.BadRequest(new ErrorResult("The chosen time is no longer free."));

                    var booking = new BookingRecord
                    {
                        ExternalId = Guid.NewGuid().ToString(), UserId = http.CurrentUser().Id, ProfileId = profile.Id, FacilityExternalId = f.ExternalId,
                        Start = body.Date, Hours = body.Time * ReservationState.HoursOf(f), PersonCount = body.PersonCount, Guests = guests, Note = body.Note,
                        PaymentMethod = body.PaymentMethod, Price = f.Price * body.Time
                    };
                    var byCard = booking.Price > 0 && body.PaymentMethod == CreditCard;
                    booking.Status = byCard ? Pending : Approved;
                    booking.PaymentId = byCard ? Guid.NewGuid().ToString("N") : null;
                    state.Bookings.Add(booking);
                    return Results.Json(byCard
                        ? new ReservationCreateResult($"{http.Request.Scheme}://{http.Request.Host}/payment/reservations/{booking.PaymentId}", (double)debt)
                        : new ReservationCreateResult(null, 0));
                }
            });

            api.MapGet("/reservations", (HttpContext http, ApiState users, bool isOld = false, int take = 0, int skip = 0) =>
            {
                var profile = ProfileOf(http, users);
                lock (state.Gate)
                {
                    var mine = state.Bookings.Where(b => b.UserId == http.CurrentUser().Id && b.ProfileId == profile?.Id && (b.End <= DateTime.Now) == isOld);
                    return Results.Json(Page(isOld ? mine.OrderByDescending(b => b.Start) : mine.OrderBy(b => b.Start), take, skip)
                        .Select(b => ResultOf(state, b, false)).ToList());
                }
            });

            api.MapGet("/reservations/{id}", (string id, HttpContext http) =>
            {
                lock (state.Gate)
                {
                    var b = state.Bookings.FirstOrDefault(x => x.ExternalId == id && x.UserId == http.CurrentUser().Id);
                    return b == null ? NotFound("reservation") : Results.Json(ResultOf(state, b, true));
                }
            });

            api.MapDelete("/reservations/{id}", (string id, HttpContext http) =>
            {
                lock (state.Gate)
                    return state.Bookings.RemoveAll(x => x.ExternalId == id && x.UserId == http.CurrentUser().Id) == 0 ? NotFound("reservation") : Results.NoContent();
            });

            // The payment provider's page, opened in the app's web view: it charges a valid card
            // number (Luhn check) and tells the app the result through its script bridge.
            app.MapGet("/payment/reservations/{paymentId}", (string paymentId) =>
            {
                lock (state.Gate)
                {
                    var b = state.Bookings.FirstOrDefault(x => x.PaymentId == paymentId && x.Status == Pending);
                    if (b == null)
                        return PaymentPage("Nothing to pay.", "fail&There is nothing to pay.");
                    var f = state.Facilities.First(x => x.ExternalId == b.FacilityExternalId);
                    return PaymentPage($"{WebUtility.HtmlEncode(f.Name)}, {b.Start:dd.MM.yyyy HH:mm}: {b.Price} {f.Currency}" +
                        $"<form method=\"post\"><input name=\"cardNumber\"><button>Pay</button></form>", null);
                }
            });

            app.MapPost("/payment/reservations/{paymentId}", (string paymentId, HttpRequest request) =>
            {
                var card = new string(request.Form["cardNumber"].ToString().Where(char.IsDigit).ToArray());
                lock (state.Gate)
                {
                    var b = state.Bookings.FirstOrDefault(x => x.PaymentId == paymentId && x.Status == Pending);
                    if (b == null)
                        return PaymentPage("Nothing to pay.", "fail&There is nothing to pay.");
                    if (!IsValidCard(card))
                        return PaymentPage("The card was declined.", "fail&The card number is not valid.");
                    b.Status = Approved;
                    return PaymentPage("Paid.", "success");
                }
            });
        }

        /// <summary>
        /// The caller's active profile named by the ProfileId header.
        /// </summary>
        static ProfileRecord ProfileOf(HttpContext http, ApiState users)
        {
            int.TryParse(http.Request.Headers["ProfileId"], out var profileId);
            lock (users.Gate)
                return users.ActiveProfilesOf(http.CurrentUser().Id).FirstOrDefault(p => p.Id == profileId);
        }

        static FacilityRecord FacilityOf(ReservationState state, string id, HttpContext http, ApiState users)
        {
            var siteId = ProfileOf(http, users)?.SiteId;
            return state.Facilities.FirstOrDefault(f => f.ExternalId == id && f.SiteId == siteId);
        }

        static IEnumerable<T> Page<T>(IEnumerable<T> items, int take, int skip) => take > 0 ? items.Skip(skip).Take(take) : items.Skip(skip);

        static ReservationResult ResultOf(ReservationState state, BookingRecord b, bool detail)
        {
            var f = state.Facilities.First(x => x.ExternalId == b.FacilityExternalId);
            return detail
                ? new ReservationResult(b.ExternalId, f.Name, b.Status, b.Start, b.End, f.IsDaily, new FacilityInfoResult(f.Name, f.IsDaily, f.InfoMessage, f.WarningMessage, f.ImportantMessage),
                    b.Guests.Select(g => new GuestInfoResult(g.Name, g.Surname)).ToList(), b.Note)
                : new ReservationResult(b.ExternalId, f.Name, b.Status, b.Start, b.End, f.IsDaily);
        }

        static IResult NotFound(string what) => Results.NotFound(new ErrorResult($"The {what} was not found."));

        /// <summary>
        /// A page whose script hands the result (success, or fail&amp;reason) to the app's web view.
        /// </summary>
        static IResult PaymentPage(string body, string bridgeMessage) =>
            Results.Content($"<html><body>{body}" + (bridgeMessage == null ? "" : $"<script>IxroliaBridge.invoke(\"{bridgeMessage}\");</script>") + "</body></html>", "text/html");

        static bool IsValidCard(string digits)
        {
            if (digits.Length < 12)
                return false;
            var sum = digits.Reverse().Select((c, i) => (c - '0') * (i % 2 + 1)).Sum(d => d > 9 ? d - 9 : d);
            return sum % 10 == 0;
        }
    }
}
