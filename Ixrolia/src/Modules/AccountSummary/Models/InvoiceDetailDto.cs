/*
 * Describes a single invoice for the detail view: dates, amounts, compensation and the preview
 * flag come from JSON, while commands, currency and the execution flag must be attached
 * afterwards. The computed properties turn these values into display choices, so a receivable
 * invoice never shows a payment button, a compensation amount or the error date color.
 */
using System;
using System.Windows.Input;
using Newtonsoft.Json;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class InvoiceDetailDto
    {
        public string ExternalId { get; set; }

        public bool IsReceivable { get; set; }

        public DateTime DocumentDate { get; set; }

        public DateTime? DueDate { get; set; }

        public bool IsDueDateExpired { get; set; }

        public string CategoryName { get; set; }

        public string DocumentNo { get; set; }

        public string Description { get; set; }

        public decimal Amount { get; set; }

        public decimal PaidAmount { get; set; }

        public decimal NetAmount { get; set; }

        public decimal CompensationDebt { get; set; }

        public int CompensationDayCount { get; set; }

        public bool IsPartialPaidInvoice { get; set; }

        public bool HasPdfPreview { get; set; }

        [JsonIgnore]
        public ICommand PaymentCommand { get; set; }

        [JsonIgnore]
        public ICommand InvoicePreviewCommand { get; set; }

        [JsonIgnore]
        public string Currency { get; set; }

        [JsonIgnore]
        public bool IsExecution { get; set; }

        [JsonIgnore]
        public string InvoiceTypeName => IsReceivable ? AppResources.Collection : AppResources.DebtBalance;

        [JsonIgnore]
        public bool IsPaymentButtonVisible => !IsReceivable && !IsExecution;

        [JsonIgnore]
        public bool HasCompensation => !IsReceivable && CompensationDebt > decimal.Zero;

        [JsonIgnore]
        public Color DateColor => !IsReceivable && IsDueDateExpired ? IxroliaColors.ErrorColor : IxroliaColors.DefaultTextColor;
    }
}
