// The stand-in of the mobileapi's site finances (site/current/finance/...): each site's cash accounts, monthly income,
// expenses and dues, and the invoices the site has to pay, seeded from seed.sitefinance.json, with which of these each
// profile may see; the charts are summed from the months.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    /// <summary>
    /// What a profile may see; also the app's ChartPermissionDto. A profile without an entry sees nothing.
    /// </summary>
    public class SiteFinancePermission
    {
        public int ProfileId { get; set; }
        public bool HasCashPermission { get; set; }
        public bool HasSiteFinancePermission { get; set; }
        public bool HasSubscriptionChartPermission { get; set; }
        public bool HasCostAndIncomeChartPermission { get; set; }
        public bool HasUnpaidInvoicesPermission { get; set; }
    }

    public class CashAccountRecord
    {
        public int SiteId { get; set; }
        public string Name { get; set; }
        public string BranchText { get; set; }
        public decimal Balance { get; set; }
    }

    /// <summary>
    /// A month of a site's books: income and expenses by category, and the dues it asked for and collected.
    /// </summary>
    public class FinanceMonthRecord
    {
        public int SiteId { get; set; }
        public DateTime Month { get; set; }
        public Dictionary<string, decimal> Incomes { get; set; } = new Dictionary<string, decimal>();
        public Dictionary<string, decimal> Expenses { get; set; } = new Dictionary<string, decimal>();
        public decimal DuesAccrued { get; set; }
        public decimal DuesCollected { get; set; }
    }

    public class SiteInvoiceRecord
    {
        public int SiteId { get; set; }
        public string Guid { get; set; }
        public string Title { get; set; }
        public string CurrentAccountText { get; set; }
        public string VoucherNo { get; set; }
        public string Description { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime InvoiceDocumentDate { get; set; }
        public DateTime? PaymentPlanDate { get; set; }
        public decimal Amount { get; set; }
        public int StoppageRate { get; set; }
        public bool IsPaid { get; set; }
    }

    /// <summary>
    /// CashesDto (+ CashDto), ChartSource (+ ChartItem, ChartValue), PaidInvoice (+ PaidInvoiceItem) and PaidInvoiceDetail as the app reads them.
    /// </summary>
    public record CashResult(string Name, string BranchText, string Balance);
    public record CashesResult(List<CashResult> Items, string TotalBalance);
    public record ChartValueResult(string Name, decimal Value, string TooltipText);
    public record ChartItemResult(string LabelName, List<ChartValueResult> Items);
    public record ChartSourceResult(string ChartTitle, int CurrentMonthFilter, List<ChartItemResult> Series);
    public record PaidInvoiceItemResult(string Guid, string Title, DateTime InvoiceDate, decimal Amount);
    public record PaidInvoiceResult(decimal TotalAmount, string Currency, List<PaidInvoiceItemResult> UnpaidInvoices);
    public record PaidInvoiceDetailResult(DateTime InvoiceDate, DateTime InvoiceDocumentDate, DateTime? PaymentPlanDate, string VoucherNo,
        string CurrentAccountText, string Description, decimal Total, int StoppageRate);

    public class SiteFinanceState
    {
        public List<SiteFinancePermission> Permissions { get; set; } = new List<SiteFinancePermission>();
        public List<CashAccountRecord> Cashes { get; set; } = new List<CashAccountRecord>();
        public List<FinanceMonthRecord> Months { get; set; } = new List<FinanceMonthRecord>();
        public List<SiteInvoiceRecord> Invoices { get; set; } = new List<SiteInvoiceRecord>();

        public readonly object Gate = new object();

        /// <summary>
        /// The site's last monthRange months, up to the last month of its books; a month without entries counts as empty.
        /// </summary>
        public List<FinanceMonthRecord> MonthsOf(int siteId, int monthRange)
        {
            var months = Months.Where(m => m.SiteId == siteId).ToList();
            if (!months.Any())
                return months;
            var last = months.Max(m => m.Month);
            return Enumerable.Range(0, Math.Max(monthRange, 0)).Select(i => last.AddMonths(i - monthRange + 1))
                .Select(month => months.FirstOrDefault(m => m.Month == month) ?? new FinanceMonthRecord { SiteId = siteId, Month = month }).ToList();
        }
    }

    public static class SiteFinanceApi
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static void Map(RouteGroupBuilder mobileApi, string seedPath)
        {
            var finance = JsonSerializer.Deserialize<SiteFinanceState>(File.ReadAllText(seedPath), new JsonSerializerOptions(JsonSerializerDefaults.Web))
                ?? throw new InvalidDataException("Empty seed: " + seedPath);

            mobileApi.MapGet("/site/current/finance/permissions", (HttpContext http, ApiState state) =>
                WithPermission(http, state, finance, p => true, (siteId, permission) => Results.Json(permission))).RequireBearer();

            mobileApi.MapGet("/site/current/finance/cashes", (HttpContext http, ApiState state) =>
                WithPermission(http, state, finance, p => p.HasCashPermission, (siteId, _) =>
                {
                    var cashes = finance.Cashes.Where(c => c.SiteId == siteId).ToList();
                    return Results.Json(new CashesResult(cashes.Select(c => new CashResult(c.Name, c.BranchText, Money(c.Balance))).ToList(),
                        Money(cashes.Sum(c => c.Balance)) + " " + CurrencyOf(state, siteId)));
                })).RequireBearer();

            mobileApi.MapGet("/site/current/finance/charts/finance", (HttpContext http, ApiState state, int interval) =>
                WithPermission(http, state, finance, p => p.HasSiteFinancePermission, (siteId, _) =>
                    MonthlyChart(finance.MonthsOf(siteId, interval), "Income and expenses", interval,
                        ("Income", m => m.Incomes.Values.Sum()), ("Expenses", m => m.Expenses.Values.Sum())))).RequireBearer();

            mobileApi.MapGet("/site/current/finance/charts/contribution", (HttpContext http, ApiState state, int monthRange) =>
                WithPermission(http, state, finance, p => p.HasSubscriptionChartPermission, (siteId, _) =>
                    MonthlyChart(finance.MonthsOf(siteId, monthRange), "Dues collection", monthRange,
                        ("Collected", m => m.DuesCollected), ("Outstanding", m => m.DuesAccrued - m.DuesCollected)))).RequireBearer();

            mobileApi.MapGet("/site/current/finance/charts/expense-distribution", (HttpContext http, ApiState state, int monthRange) =>
                WithPermission(http, state, finance, p => p.HasCostAndIncomeChartPermission, (siteId, _) =>
                    Distribution(finance.MonthsOf(siteId, monthRange).SelectMany(m => m.Expenses), "Expense distribution", "Expenses", monthRange))).RequireBearer();

            mobileApi.MapGet("/site/current/finance/charts/income-distribution", (HttpContext http, ApiState state, int monthRange) =>
                WithPermission(http, state, finance, p => p.HasCostAndIncomeChartPermission, (siteId, _) =>
                    Distribution(finance.MonthsOf(siteId, monthRange).SelectMany(m => m.Incomes), "Income distribution", "Income", monthRange))).RequireBearer();

            mobileApi.MapGet("/site/current/finance/invoices", (HttpContext http, ApiState state, int take, int skip = 0) =>
                WithPermission(http, state, finance, p => p.HasUnpaidInvoicesPermission, (siteId, _) =>
                {
                    var unpaid = finance.Invoices.Where(i => i.SiteId == siteId && !i.IsPaid).OrderByDescending(i => i.InvoiceDate).ThenBy(i => i.Title).ToList();
                    return Results.Json(new PaidInvoiceResult(unpaid.Sum(i => i.Amount), CurrencyOf(state, siteId),
                        unpaid.Skip(skip).Take(take).Select(i => new PaidInvoiceItemResult(i.Guid, i.Title, i.InvoiceDate, i.Amount)).ToList()));
                })).RequireBearer();

            mobileApi.MapGet("/site/current/finance/invoices/{id}", (HttpContext http, ApiState state, string id) =>
                WithPermission(http, state, finance, p => p.HasUnpaidInvoicesPermission, (siteId, _) =>
                {
                    var i = finance.Invoices.FirstOrDefault(x => x.SiteId == siteId && string.Equals(x.Guid, id, StringComparison.OrdinalIgnoreCase));
                    return i == null ? Results.NotFound(new ErrorResult("The invoice was not found."))
                        : Results.Json(new PaidInvoiceDetailResult(i.InvoiceDate, i.InvoiceDocumentDate, i.PaymentPlanDate, i.VoucherNo,
                            i.CurrentAccountText, i.Description, i.Amount, i.StoppageRate));
                })).RequireBearer();
        }

        static string Money(decimal amount) => amount.ToString("#,0.00", Invariant);

        static string CurrencyOf(ApiState state, int siteId)
        {
            lock (state.Gate)
                return state.Sites.FirstOrDefault(s => s.Id == siteId)?.Currency;
        }

        /// <summary>
        /// One series per line, one point per month.
        /// </summary>
        static IResult MonthlyChart(List<FinanceMonthRecord> months, string title, int monthRange, params (string Label, Func<FinanceMonthRecord, decimal> Value)[] lines) =>
            Results.Json(new ChartSourceResult(title, monthRange, lines.Select(line => new ChartItemResult(line.Label, months.Select(m =>
            {
                var name = m.Month.ToString("MMM yyyy", Invariant);
                var value = line.Value(m);
                return new ChartValueResult(name, value, $"{line.Label} {name}: {Money(value)}");
            }).ToList())).ToList()));

        /// <summary>
        /// One slice per category, its amounts summed over the months.
        /// </summary>
        static IResult Distribution(IEnumerable<KeyValuePair<string, decimal>> amounts, string title, string label, int monthRange) =>
            Results.Json(new ChartSourceResult(title, monthRange, new List<ChartItemResult>
            {
                new ChartItemResult(label, amounts.GroupBy(a => a.Key).Select(g => (Category: g.Key, Sum: g.Sum(a => a.Value))).OrderByDescending(c => c.Sum)
                    .Select(c => new ChartValueResult(c.Category, c.Sum, $"{c.Category}: {Money(c.Sum)}")).ToList())
            }));

        /// <summary>
        /// The user's active profile at the site of the SiteId header, and what it may see; 403 when it may not see this.
        /// </summary>
        static IResult WithPermission(HttpContext http, ApiState state, SiteFinanceState finance, Func<SiteFinancePermission, bool> may,
            Func<int, SiteFinancePermission, IResult> handle)
        {
            int.TryParse(http.Request.Headers["SiteId"].ToString(), out var siteId);
            ProfileRecord profile;
            lock (state.Gate)
                profile = state.ActiveProfilesOf(http.CurrentUser().Id).FirstOrDefault(p => p.SiteId == siteId);
            if (profile == null)
                return Results.Json(new ErrorResult("You are not a resident of this site."), statusCode: StatusCodes.Status403Forbidden);
            lock (finance.Gate)
            {
                var permission = finance.Permissions.FirstOrDefault(p => p.ProfileId == profile.Id) ?? new SiteFinancePermission { ProfileId = profile.Id };
                return may(permission) ? handle(siteId, permission)
                    : Results.Json(new ErrorResult("The site's management has not shared this with you."), statusCode: StatusCodes.Status403Forbidden);
            }
        }
    }
}
