/*
 * Backs the transaction filter popup. The constructor stores the popup and the caller's apply
 * command, then builds one date filter model and the commands that edit it. Choosing a preset
 * interval writes start and end dates into that shared model. The date range command opens a
 * second popup bound to the same model, so both paths change one set of dates.
 */
using System;
using System.Windows.Input;
using Ixrolia.Core.Base;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    public class TransactionFilterPopupModel : BindableBase
    {
        #region Public Properties

        public TransactionFilterPopup TransactionFilterPopup { get; }

        public DateFilterPopup DateFilterPopup { get; set; }

        private DateFilterPopupModel _filterModel;
        public DateFilterPopupModel FilterModel
        {
            get => _filterModel;
            set => SetProperty(ref _filterModel, value);
        }

        public ICommand IntervalSelectedCommand { get; set; }
        public ICommand ShowDateRangePopupCommand { get; set; }
        public ICommand ApplyFilterCommand { get; set; }

        #endregion

        public TransactionFilterPopupModel(TransactionFilterPopup transactionFilterPopup, ICommand applyFilterCommand)
        {
            TransactionFilterPopup = transactionFilterPopup;
            ApplyFilterCommand = applyFilterCommand;

            // FilterModel is created here so it already exists when either command runs.
            CreateModel();
            CreateCommands();
        }

        private void CreateModel()
        {
            if (FilterModel == null)
                FilterModel = new DateFilterPopupModel(TransactionFilterPopup);
        }
        
        private void CreateCommands()
        {
            IntervalSelectedCommand = new CustomCommand(e =>
            {
                // Custom-date mode is cleared first, even when the argument is not a
                // SelectableKeyValueDto.
                FilterModel.IsCustomDateSelected = false;

                if (e is SelectableKeyValueDto dto)
                {
                    FilterModel.EndDate.Value = DateTime.Now.Date;
                    // dto.Id counts months back from today, so with Id 3 the range runs from
                    // midnight on the same day three months ago up to midnight today.
                    FilterModel.StartDate.Value = DateTime.Now.Date.AddMonths(-dto.Id);
                }
            });

            ShowDateRangePopupCommand = new CustomCommand(async () =>
            {
                // The date popup is built once and reused, bound to the same FilterModel so its
                // edits land in the shared dates.
                if (DateFilterPopup == null)
                    DateFilterPopup = new DateFilterPopup { BindingContext = FilterModel };

                await DialogManager.ShowCustomInformationPopup(DateFilterPopup, Color.White, false, false, true, false);
            });
        }
    }
}
