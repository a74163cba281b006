/*
 * Holds the removal reasons and remove command a popup binds to, and resets or reads the chosen
 * reason.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmHelpers;
using Ixrolia.Entities;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Help
{
    public class RemoveReasonPopupPopupModel : BaseViewModel
    {
        private List<SelectableKeyValueDto> _removeReasons;

        public List<SelectableKeyValueDto> RemoveReasons { get => _removeReasons; set => SetProperty(ref _removeReasons, value); }

        public ICommand RemoveCommand { get; set; }

        public RemoveReasonPopupPopupModel(List<SelectableKeyValueDto> removeReasons, ICommand removeCommand)
        {
            RemoveReasons = removeReasons;
            RemoveCommand = removeCommand;
        }

        public void ClearSelection()
        {
            if (!RemoveReasons.IsNullOrEmpty())
            {
                for (int i = 0; i < RemoveReasons.Count; i++)
                {
                    // Leaves only the first reason selected as the default; three reasons become
                    // true, false, false.
                    RemoveReasons[i].IsSelected = i == 0;
                }
            }
        }

        /// <summary>
        /// Null when the list is null or no reason is flagged; otherwise the first flagged one.
        /// </summary>
        public SelectableKeyValueDto GetSelectedRemoveReason() => RemoveReasons?.FirstOrDefault(x => x.IsSelected);
    }
}
