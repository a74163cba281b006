// The stand-in of the finance tab's APIs (mobileapi me/debts, me/transactions, me/invoices, ...; payment cards/...): debts,
// balances and transactions are computed from ApiState's apartments, profiles and invoices and the payments seeded in
// seed.finance.json; the statement mails and verification SMS it sends are kept in an outbox.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
    public class PaymentRecord
    {
        public string Guid { get; set; }
        public int InvoiceId { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string DocumentNo { get; set; }
        public string Description { get; set; }
    }

    public class CardRecord
    {
        public string Guid { get; set; }
        public int UserId { get; set; }
        public string Number { get; set; }
        public bool IsAutoPaymentVerified { get; set; }
    }

    /// <summary>
    /// An e-mail or SMS the stand-in "sent".
    /// </summary>
    public record SentMessage(string Kind, string To, string Text);

    public class FinanceState
    {
        public List<PaymentRecord> Payments { get; set; } = new List<PaymentRecord>();
        public List<CardRecord> Cards { get; set; } = new List<CardRecord>();
        /// <summary>
        /// The late payment compensation of a month (30 days), as a share of the overdue amount, counted by the day.
        /// </summary>
        public decimal CompensationMonthlyRate { get; set; }
        public List<SentMessage> Outbox { get; } = new List<SentMessage>();
        /// <summary>
        /// Verification codes by conversation id.
        /// </summary>
        public Dictionary<string, (string CardGuid, int UserId, string Code)> Verifications { get; } = new Dictionary<string, (string, int, string)>();

        public static FinanceState Load(string path) =>
            JsonSerializer.Deserialize<FinanceState>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    }

    // The app's DTOs as it reads them; ProfileType is the app's (2 tenant, 3 owner, 7 my tenant).
    public record ApartmentDebtResult(string ExternalId, string ProfileExternalId, string ApartmentName, string ProfileName, int ProfileType,
        decimal Debt, bool HasOverdueInvoice, bool HasExecutionInvoice);
    public record DebtInfoResult(List<ApartmentDebtResult> Apartments, List<ApartmentDebtResult> Hirers, decimal ApartmentsDebtTotal, decimal HirersDebtTotal, string Currency);
    public record InvoiceResult(string ExternalId, string Description, DateTime? DueDate, bool IsDueDateExpired, decimal Amount);
    public record CategoryResult(string CategoryExternalId, string Name, decimal Balance, bool HasOverdueInvoice, DateTime? LastDueDate, List<InvoiceResult> Invoices);
    public record DebtDetailResult(string ExternalId, string ProfileExternalId, string DisplayName, int ProfileType, List<CategoryResult> DebtCategories,
        List<CategoryResult> ReceivableCategories, List<CategoryResult> ExecutionCategories, decimal DebtTotal, decimal ReceivableTotal, decimal ExecutionTotal,
        string Currency, bool IsCategoryEnabled);
    public record TransactionApartmentResult(string ExternalId, string ProfileExternalId, string DisplayName, decimal Balance);
    public record TransactionInfoResult(decimal DebtTotal, decimal PaidTotal, decimal Balance, string Currency, List<TransactionApartmentResult> Apartments);
    public record TransactionInvoiceResult(string ExternalId, DateTime CreateDate, DateTime? DueDate, bool IsDueDateExpired, string Description, decimal Amount, decimal Balance);
    public record TransactionCategoryResult(string ExternalId, string Name, decimal Balance, bool IsExecution, List<TransactionInvoiceResult> Invoices);
    public record InvoiceDetailResult(string ExternalId, bool IsReceivable, DateTime DocumentDate, DateTime? DueDate, bool IsDueDateExpired, string CategoryName,
        string DocumentNo, string Description, decimal Amount, decimal PaidAmount, decimal NetAmount, decimal CompensationDebt, int CompensationDayCount,
        bool IsPartialPaidInvoice, bool HasPdfPreview);
    public record PaymentInfoResult(string Url, bool IsEntegrated);
    public record StatementMailBody(string Email, string ProfileExternalId, DateTime FirstDate, DateTime LastDate);
    public record VerificationCodeBody(string ConversationId);
    public record VerificationCardInfoBody(string Guid, int AutoPaymentType);
    public record VerificationCheckBody(string SaveCardConversationId, string Otp, string Cvv, VerificationCardInfoBody CardInfo);

    public static class FinanceApi
    {
        public static void Map(WebApplication app)
        {
            var finance = FinanceState.Load(Path.Combine(AppContext.BaseDirectory, "seed.finance.json"));
            var mobileApi = app.MapGroup("/mobileapi/me").RequireBearer();
            var paymentApi = app.MapGroup("/payment");

            mobileApi.MapGet("/debts", (HttpContext http, ApiState state) =>
            {
                lock (state.Gate)
                {
                    var apartments = OwnProfiles(state, http).Select(p => DebtOf(state, p, p.Type == ProfileType.Owner ? 3 : 2, p.Name)).ToList();
                    var hirers = HirersOf(state, http).Select(p => DebtOf(state, p, 7, state.Users.First(u => u.Id == p.UserId).Fullname)).ToList();
                    return Results.Json(new DebtInfoResult(apartments, hirers, apartments.Sum(a => a.Debt), hirers.Sum(a => a.Debt), CurrencyOf(state, http)));
                }
            });

            mobileApi.MapGet("/apartments/{apartment}/debts", (HttpContext http, ApiState state, string apartment, string profileExternalId) =>
            {
                lock (state.Gate)
                {
                    var profile = ProfileOf(state, http, apartment, profileExternalId);
                    if (profile == null)
                        return NotFound();
                    var invoices = InvoicesOf(state, profile.ApartmentId).ToList();
                    var debts = CategoriesOf(invoices.Where(i => i.Amount > i.PaidAmount && !i.IsExecution), i => i.Amount - i.PaidAmount);
                    var executions = CategoriesOf(invoices.Where(i => i.Amount > i.PaidAmount && i.IsExecution), i => i.Amount - i.PaidAmount);
                    var receivables = CategoriesOf(invoices.Where(i => i.PaidAmount > i.Amount), i => i.PaidAmount - i.Amount);
                    var type = profile.UserId != http.CurrentUser().Id ? 7 : profile.Type == ProfileType.Owner ? 3 : 2;
                    return Results.Json(new DebtDetailResult(ApartmentOf(state, profile).Guid, profile.Guid, NameOf(ApartmentOf(state, profile)), type,
                        debts, receivables, executions, debts.Sum(c => c.Balance), receivables.Sum(c => c.Balance), executions.Sum(c => c.Balance),
                        CurrencyOf(state, http), state.Sites.First(s => s.Id == profile.SiteId).IsCategoryEnabled));
                }
            });

            mobileApi.MapGet("/transactions", (HttpContext http, ApiState state, string profileExternalId, DateTime startDate, DateTime endDate) =>
            {
                lock (state.Gate)
                {
                    var profiles = string.IsNullOrEmpty(profileExternalId) ? OwnProfiles(state, http).ToList()
                        : OwnProfiles(state, http).Concat(HirersOf(state, http)).Where(p => p.Guid == profileExternalId).ToList();
                    var apartments = profiles.Select(p => new { Profile = p, Entries = EntriesOf(state, finance, p.ApartmentId, startDate, endDate) }).ToList();
                    var debt = apartments.Sum(a => -a.Entries.Where(e => e.Amount < 0).Sum(e => e.Amount));
                    var paid = apartments.Sum(a => a.Entries.Where(e => e.Amount > 0).Sum(e => e.Amount));
                    return Results.Json(new TransactionInfoResult(debt, paid, paid - debt, CurrencyOf(state, http), apartments
                        .Select(a => new TransactionApartmentResult(ApartmentOf(state, a.Profile).Guid, a.Profile.Guid, NameOf(ApartmentOf(state, a.Profile)), a.Entries.Sum(e => e.Amount)))
                        .ToList()));
                }
            });

            mobileApi.MapGet("/apartments/{apartment}/transactions", (HttpContext http, ApiState state, string apartment, string profileExternalId, DateTime startDate, DateTime endDate) =>
            {
                lock (state.Gate)
                {
                    var profile = ProfileOf(state, http, apartment, profileExternalId);
                    if (profile == null)
                        return NotFound();
                    return Results.Json(EntriesOf(state, finance, profile.ApartmentId, startDate, endDate).GroupBy(e => (e.Category, e.IsExecution)).Select(g =>
                    {
                        var balance = 0m;
                        var rows = g.Select(e => new TransactionInvoiceResult(e.Guid, e.Date, e.DueDate, e.IsOverdue, e.Description, e.Amount, balance += e.Amount)).ToList();
                        return new TransactionCategoryResult(g.Key.Category, g.Key.Category, balance, g.Key.IsExecution, rows);
                    }).ToList());
                }
            });

            mobileApi.MapGet("/invoices/{id}", (HttpContext http, ApiState state, string id) =>
            {
                lock (state.Gate)
                {
                    var apartments = OwnProfiles(state, http).Concat(HirersOf(state, http)).Select(p => p.ApartmentId).ToHashSet();
                    var invoice = state.Invoices.FirstOrDefault(i => i.Guid == id && apartments.Contains(i.ApartmentId));
                    if (invoice != null)
                    {
                        var days = IsOverdue(invoice) ? (DateTime.Today - invoice.DueDate.Value.Date).Days : 0;
                        var compensation = Math.Round((invoice.Amount - invoice.PaidAmount) * finance.CompensationMonthlyRate * days / 30, 2);
                        return Results.Json(new InvoiceDetailResult(invoice.Guid, false, invoice.DocumentDate, invoice.DueDate, IsOverdue(invoice), invoice.CategoryName,
                            invoice.DocumentNo, invoice.Description, invoice.Amount, invoice.PaidAmount, invoice.Amount - invoice.PaidAmount + compensation, compensation, days,
                            invoice.PaidAmount > 0 && invoice.PaidAmount < invoice.Amount, false));
                    }
                    var payment = finance.Payments.FirstOrDefault(p => p.Guid == id && apartments.Contains(InvoiceOf(state, p).ApartmentId));
                    if (payment == null)
                        return NotFound();
                    return Results.Json(new InvoiceDetailResult(payment.Guid, true, payment.Date, null, false, InvoiceOf(state, payment).CategoryName,
                        payment.DocumentNo, payment.Description, payment.Amount, payment.Amount, payment.Amount, 0, 0, false, true));
                }
            });

            // A payment's receipt: the address of its page.
            mobileApi.MapGet("/invoices/{id}/pdf", (HttpContext http, ApiState state, string id) =>
            {
                lock (state.Gate)
                {
                    var apartments = OwnProfiles(state, http).Concat(HirersOf(state, http)).Select(p => p.ApartmentId).ToHashSet();
                    return finance.Payments.Any(p => p.Guid == id && apartments.Contains(InvoiceOf(state, p).ApartmentId))
                        ? Results.Text($"{http.Request.Scheme}://{http.Request.Host}/payment/receipts/{id}")
                        : NotFound();
                }
            });

            mobileApi.MapPost("/apartments/{apartment}/statement/mail", (HttpContext http, ApiState state, string apartment, StatementMailBody body) =>
            {
                lock (state.Gate)
                {
                    var profile = ProfileOf(state, http, apartment, body?.ProfileExternalId);
                    if (profile == null)
                        return NotFound();
                    if (string.IsNullOrWhiteSpace(body.Email))
                        return Results.BadRequest(new ErrorResult("An e-mail address is required."));
                    var entries = EntriesOf(state, finance, profile.ApartmentId, body.FirstDate, body.LastDate);
                    finance.Outbox.Add(new SentMessage("mail", body.Email, $"Account statement of {NameOf(ApartmentOf(state, profile))}, " +
                        $"{body.FirstDate:yyyy-MM-dd} - {body.LastDate:yyyy-MM-dd}: {entries.Count} transactions, balance {entries.Sum(e => e.Amount).ToString("0.00", CultureInfo.InvariantCulture)} {CurrencyOf(state, http)}"));
                    return Results.Json(new { });
                }
            });

            mobileApi.MapGet("/payment-info", (HttpContext http, ApiState state, string profileExternalId) =>
            {
                lock (state.Gate)
                {
                    var profiles = OwnProfiles(state, http).Concat(HirersOf(state, http)).Where(p => string.IsNullOrEmpty(profileExternalId) ? p.UserId == http.CurrentUser().Id : p.Guid == profileExternalId);
                    return Results.Json(new PaymentInfoResult($"{http.Request.Scheme}://{http.Request.Host}/payment/pay?profiles={string.Join(",", profiles.Select(p => p.Guid))}", true));
                }
            });

            // The payment and receipt pages the app opens in its web view.
            paymentApi.MapGet("/pay", (ApiState state, string profiles) =>
            {
                lock (state.Gate)
                {
                    var rows = state.Profiles.Where(p => (profiles ?? "").Split(',').Contains(p.Guid)).Select(p =>
                        $"<li>{NameOf(state.Apartments.First(a => a.Id == p.ApartmentId))}: {InvoicesOf(state, p.ApartmentId).Sum(i => i.Amount - i.PaidAmount).ToString("0.00", CultureInfo.InvariantCulture)}</li>");
                    return Results.Content($"<html><body><h1>Payment</h1><ul>{string.Concat(rows)}</ul></body></html>", "text/html");
                }
            });
            paymentApi.MapGet("/receipts/{id}", (ApiState state, string id) =>
            {
                lock (state.Gate)
                {
                    var payment = finance.Payments.FirstOrDefault(p => p.Guid == id);
                    return payment == null ? NotFound() : Results.Content(
                        $"<html><body><h1>Receipt {WebUtility.HtmlEncode(payment.DocumentNo)}</h1><p>{payment.Date:yyyy-MM-dd}: {payment.Amount.ToString("0.00", CultureInfo.InvariantCulture)}</p></body></html>", "text/html");
                }
            });

            paymentApi.MapPost("/cards/{card}/verification-code", (HttpContext http, ApiState state, string card, VerificationCodeBody body) =>
            {
                lock (state.Gate)
                {
                    var user = http.CurrentUser();
                    if (!finance.Cards.Any(c => c.Guid == card && c.UserId == user.Id) || string.IsNullOrEmpty(body?.ConversationId))
                        return NotFound();
                    var code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString(CultureInfo.InvariantCulture);
                    finance.Verifications[body.ConversationId] = (card, user.Id, code);
                    finance.Outbox.Add(new SentMessage("sms", user.PhoneNumber, "Your verification code: " + code));
                    return Results.Json(new { });
                }
            }).RequireBearer();

            paymentApi.MapPost("/cards/verification-code/check", (HttpContext http, ApiState state, VerificationCheckBody body) =>
            {
                lock (state.Gate)
                {
                    var user = http.CurrentUser();
                    if (body?.SaveCardConversationId == null || !finance.Verifications.TryGetValue(body.SaveCardConversationId, out var sent) ||
                        sent.UserId != user.Id || sent.CardGuid != body.CardInfo?.Guid || sent.Code != body.Otp)
                        return Results.BadRequest(new ErrorResult("The verification code is incorrect."));
                    finance.Verifications.Remove(body.SaveCardConversationId);
                    finance.Cards.First(c => c.Guid == sent.CardGuid).IsAutoPaymentVerified = true;
                    return Results.Json(new { });
                }
            }).RequireBearer();

            // The stand-in's own: what it sent and the cards' state, for a person or a test to read.
            app.MapGet("/_control/finance", (ApiState state) =>
            {
                lock (state.Gate)
                    return Results.Json(new { finance.Outbox, finance.Cards });
            });
        }

        /// <summary>
        /// One line of an apartment's statement: an invoice (minus) or a payment of one (plus).
        /// </summary>
        record Entry(string Guid, string Category, bool IsExecution, DateTime Date, DateTime? DueDate, bool IsOverdue, string Description, decimal Amount);

        static List<Entry> EntriesOf(ApiState state, FinanceState finance, int apartmentId, DateTime from, DateTime to) =>
            InvoicesOf(state, apartmentId).Select(i => new Entry(i.Guid, i.CategoryName, i.IsExecution, i.DocumentDate, i.DueDate, IsOverdue(i), i.Description, -i.Amount))
                .Concat(finance.Payments.Select(p => (Payment: p, Invoice: InvoiceOf(state, p))).Where(x => x.Invoice.ApartmentId == apartmentId)
                    .Select(x => new Entry(x.Payment.Guid, x.Invoice.CategoryName, x.Invoice.IsExecution, x.Payment.Date, null, false, x.Payment.Description, x.Payment.Amount)))
                .Where(e => e.Date.Date >= from.Date && e.Date.Date <= to.Date)
                .OrderBy(e => e.Date)
                .ToList();

        /// <summary>
        /// The user's active profiles in the site of the request's SiteId header (all sites without it).
        /// </summary>
        static IEnumerable<ProfileRecord> OwnProfiles(ApiState state, HttpContext http) =>
            state.ActiveProfilesOf(http.CurrentUser().Id).Where(p => SiteIdOf(http) is not int siteId || p.SiteId == siteId);

        /// <summary>
        /// Active tenants of the apartments the user owns.
        /// </summary>
        static IEnumerable<ProfileRecord> HirersOf(ApiState state, HttpContext http)
        {
            var owned = OwnProfiles(state, http).Where(p => p.Type == ProfileType.Owner).Select(p => p.ApartmentId).ToHashSet();
            return state.Profiles.Where(p => p.UserId != http.CurrentUser().Id && p.State == ProfileState.Active && p.Type == ProfileType.Tenant && owned.Contains(p.ApartmentId));
        }

        /// <summary>
        /// The user's or a tenant's profile on the apartment: the one named, else the user's own.
        /// </summary>
        static ProfileRecord ProfileOf(ApiState state, HttpContext http, string apartmentGuid, string profileGuid) =>
            OwnProfiles(state, http).Concat(HirersOf(state, http))
                .Where(p => ApartmentOf(state, p).Guid == apartmentGuid)
                .FirstOrDefault(p => string.IsNullOrEmpty(profileGuid) ? p.UserId == http.CurrentUser().Id : p.Guid == profileGuid);

        static ApartmentDebtResult DebtOf(ApiState state, ProfileRecord p, int profileType, string profileName)
        {
            var unpaid = InvoicesOf(state, p.ApartmentId).Where(i => i.Amount > i.PaidAmount).ToList();
            return new ApartmentDebtResult(ApartmentOf(state, p).Guid, p.Guid, NameOf(ApartmentOf(state, p)), profileName, profileType,
                unpaid.Sum(i => i.Amount - i.PaidAmount), unpaid.Any(IsOverdue), unpaid.Any(i => i.IsExecution));
        }

        /// <summary>
        /// The invoices by category, each with the amount given (what is owed, or owed back).
        /// </summary>
        static List<CategoryResult> CategoriesOf(IEnumerable<InvoiceRecord> invoices, Func<InvoiceRecord, decimal> amount) =>
            invoices.GroupBy(i => i.CategoryName).Select(g => new CategoryResult(g.Key, g.Key, g.Sum(amount), g.Any(IsOverdue), g.Max(i => i.DueDate),
                g.Select(i => new InvoiceResult(i.Guid, i.Description, i.DueDate, IsOverdue(i), amount(i))).ToList())).ToList();

        static IEnumerable<InvoiceRecord> InvoicesOf(ApiState state, int apartmentId) => state.Invoices.Where(i => i.ApartmentId == apartmentId);

        static InvoiceRecord InvoiceOf(ApiState state, PaymentRecord payment) => state.Invoices.First(i => i.Id == payment.InvoiceId);

        static bool IsOverdue(InvoiceRecord i) => i.Amount > i.PaidAmount && i.DueDate < DateTime.Today;

        static ApartmentRecord ApartmentOf(ApiState state, ProfileRecord p) => state.Apartments.First(a => a.Id == p.ApartmentId);

        static string NameOf(ApartmentRecord a) => $"{a.Block}-{a.Number}";

        static int? SiteIdOf(HttpContext http) => int.TryParse(http.Request.Headers["SiteId"], out var id) ? id : null;

        static string CurrencyOf(ApiState state, HttpContext http) =>
            state.Sites.FirstOrDefault(s => s.Id == SiteIdOf(http))?.Currency ?? state.Sites.FirstOrDefault()?.Currency;

        static IResult NotFound() => Results.Json(new ErrorResult("Not found."), statusCode: StatusCodes.Status404NotFound);
    }
}
