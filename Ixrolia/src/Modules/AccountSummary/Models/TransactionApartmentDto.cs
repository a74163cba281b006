/*
 * Represents a selectable apartment with its balance in the transactions view. The sign of Balance
 * picks the text color and, whenever selection is set, the fill color. Change notifications let
 * bound views redraw.
 */
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class TransactionApartmentDto : BindableBase, ISelectable
    {
        public string ExternalId { get; set; }

        public string ProfileExternalId { get; set; }

        public string DisplayName { get; set; }

        public decimal Balance { get; set; }

        /// <summary>
        /// Starts at the unpublished-status color until IsSelected is first assigned.
        /// </summary>
        private Color _fillColor = IxroliaColors.BoardUnPublishStatusColor;

        [JsonIgnore]
        public Color FillColor
        {
            get => _fillColor;
            set => SetProperty(ref _fillColor, value);
        }

        [JsonIgnore]
        public Color TextColor => Balance > 0 ? IxroliaColors.SuccessColor : Balance < 0 ? IxroliaColors.ErrorColor : Color.FromHex("#8C8C8C");

        private bool _isSelected;
        [JsonIgnore]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);

                // Fill is reapplied on every set, even when the value is unchanged. Unselected
                // items share one fixed color whatever their balance.
                if (Balance > 0)
                {
                    FillColor = IsSelected ? IxroliaColors.SuccessColor : Color.FromHex("#CCCCCC");
                }
                else if (Balance < 0)
                {
                    FillColor = IsSelected ? IxroliaColors.ErrorColor : Color.FromHex("#CCCCCC");
                }
                else
                {
                    FillColor = IsSelected ? Color.FromHex("#8C8C8C") : Color.FromHex("#CCCCCC");
                }
            }
        }
    }
}
