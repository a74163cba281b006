using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.Survey.Models
{
    /// <summary>
    /// One choice of a question; IsSelected is the user's answer.
    /// </summary>
    public class SurveyChoiceDto : BindableBase, ISelectable
    {
        private bool _isSelected;

        public string ExternalId { get; set; }
        public string Text { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
