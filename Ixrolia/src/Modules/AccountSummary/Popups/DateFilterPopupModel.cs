using System;
using System.Windows.Input;
using Ixrolia.Core.Base;
using Ixrolia.Core.Validation;
using Ixrolia.Core.Validation.Rules;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    /// <summary>
    /// The date range of the transaction filter: a preset's or one the user picks, whose end may
    /// not be before its start.
    /// </summary>
    public class DateFilterPopupModel : BindableBase
    {
        private readonly DateTimeCompareRule _endDateRule = new DateTimeCompareRule { ValidationMessage = AppResources.StartDateRule };
        private bool _isCustomDateSelected;

        public DateFilterPopupModel(TransactionFilterPopup transactionFilterPopup)
        {
            StartDate = new ValidatableProperty<DateTime>(isReactive: false) { Value = DateTime.Now.Date.AddMonths(-3) };
            EndDate = new ValidatableProperty<DateTime>(isReactive: false) { Value = DateTime.Now.Date };
            EndDate.Validations.Add(_endDateRule);

            // A valid range goes back to the filter, whose Apply then shows it.
            ApplyCommand = new CustomCommand(async () =>
            {
                if (!Validate())
                    return;
                IsCustomDateSelected = true;
                await DialogManager.ShowCustomInformationPopup(transactionFilterPopup, Color.White, false, false, true, false);
            });
        }

        public bool IsCustomDateSelected { get => _isCustomDateSelected; set => SetProperty(ref _isCustomDateSelected, value); }

        public ValidatableProperty<DateTime> StartDate { get; }

        public ValidatableProperty<DateTime> EndDate { get; }

        public ICommand ApplyCommand { get; }

        public bool Validate()
        {
            _endDateRule.CompareValue = StartDate.Value;
            return StartDate.Validate() & EndDate.Validate();
        }
    }
}
