using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.SpecialOffers.Models
{
    /// <summary>
    /// One tab of the campaigns' category strip; Id -1 is "all categories".
    /// </summary>
    public class CampaignCategoryDto : BindableBase, ISelectable
    {
        private bool _isSelected;

        public int Id { get; set; }
        public string Name { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
