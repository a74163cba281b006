/*
 * Shapes chart data: ChartDto holds totals, amount-type series, filters and per-month summaries;
 * AmountTypeDto names one series with its start and end colors; CategoryAmountDto is one month's
 * point. Months on AmountTypeDto is not serialized, so it stays null unless it is filled after
 * deserializing. On a month, only Balance and Amount raise change notifications through
 * SetProperty, so only those two refresh bound views when they change.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class ChartDto
    {
        public int Id { get; set; }

        public decimal DebtTotal { get; set; }

        public decimal PaidTotal { get; set; }

        public decimal Balance { get; set; }

        public List<AmountTypeDto> AmountTypes { get; set; }

        public List<KeyValueDto> ChartFilters { get; set; }

        public List<CategoryAmountDto> MonthSummaries { get; set; }

        public Guid CacheToken { get; set; }
    }

    public class AmountTypeDto
    {
        public AmountTypes Type { get; set; }

        public string Name { get; set; }

        public string StartColor { get; set; }

        public string EndColor { get; set; }

        [JsonIgnore]
        public List<CategoryAmountDto> Months { get; set; }
    }

    public class CategoryAmountDto : Core.Base.BindableBase
    {
        public int Id { get; set; }

        public DateTime Date { get; set; }

        public decimal Debt { get; set; }

        public decimal _balance;
        public decimal Balance
        {
            get => _balance;
            set => SetProperty(ref _balance, value);
        }

        public decimal Paid { get; set; }

        public bool HasRemainingDebt { get; set; }

        [JsonIgnore]
        public string Name => Date.ToString("MMM", LanguageProvider.GetCurrentCultureInfo());

        [JsonIgnore]
        public string Year => Date.ToString("yyyy");

        public decimal _amount;

        public decimal Amount
        {
            get => _amount;
            set => SetProperty(ref _amount, value);
        }
    }
}
