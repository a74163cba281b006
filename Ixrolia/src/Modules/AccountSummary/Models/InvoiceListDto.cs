/*
 * Describes one invoice as read from JSON. Two read-only display properties derive their colour
 * and sign from IsReceivable.
 */
using Newtonsoft.Json;
using Syncfusion.SfChart.XForms;
using System;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class InvoiceListDto
    {
        [JsonProperty("InvoiceExternalId")]
        public string ExternalId { get; set; }
        public DateTime? DueDate { get; set; }
        public bool IsDueDateExpired { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        public bool IsReceivable { get; set; }
        public Color AmountColor => IsReceivable ? IxroliaColors.SuccessColor : IxroliaColors.DefaultTextColor;
        /// <summary>
        /// Uses grouping and two decimals in the current culture, so 1234.5 shows as 1,234.50, or
        /// +1,234.50 when receivable; negative amounts keep their minus sign.
        /// </summary>
        public string FormattedAmount => IsReceivable ? "+" + string.Format("{0:#,0.00}", Amount) : string.Format("{0:#,0.00}", Amount);
    }

}
