using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.RideSharing.Models
{
    /// <summary>
    /// A condition of a ride (e.g. smoking allowed): the form ticks it (IsSelected), the detail
    /// shows its Value; the last row of the list draws a full-width line.
    /// </summary>
    public class RideConditionDto : BindableBase, ISelectable
    {
        private bool _isSelected;

        public int Id { get; set; }
        public string Title { get; set; }
        public string Value { get; set; }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
        public bool IsLastItem { get; set; }
    }
}
