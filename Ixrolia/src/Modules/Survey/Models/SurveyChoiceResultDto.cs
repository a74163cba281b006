/*
 * Holds one survey choice's tally and derives display values from it: a fraction, a rounded
 * percentage with its fractional part, and a bar color that dims when the choice isn't selected.
 * PercentageText is not computed here; the Choices setter of SurveyQuestionResultDto fills it in.
 */
using System;
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.Modules.Survey.Models
{
    public class SurveyChoiceResultDto : BindableBase, ISelectable
    {
        public string ExternalId { get; set; }
        public string Text { get; set; }
        public int TotalCount { get; set; }
        public int ParticipantCount { get; set; }

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// A TotalCount of zero yields 0 instead of dividing by zero; 1 of 3 gives 0.3333….
        /// </summary>
        [JsonIgnore]
        public decimal ProgressValue => TotalCount > 0 ? (decimal) ParticipantCount / (decimal) TotalCount : 0;

        [JsonIgnore]
        public decimal Percentage => Math.Round(ProgressValue * 100, 2);

        /// <summary>
        /// Percentage is rounded to two places, so 1 of 3 becomes 33.33 with a decimal part of
        /// 0.33.
        /// </summary>
        [JsonIgnore]
        public decimal PercentageDecimalPart => Percentage - Math.Truncate(Percentage);

        [JsonIgnore]
        public string PercentageText { get; set; }

        [JsonIgnore]
        public Color ProgressColor
        {
            get
            {
                var primaryColor = IxroliaColors.PrimaryColor;
                // An unselected choice gets the primary color at half its alpha.
                var disablePrimaryColor = primaryColor.MultiplyAlpha(0.5);

                return IsSelected ? IxroliaColors.PrimaryColor : disablePrimaryColor;
            }
        }

        /// <summary>
        /// Participant and total counts, followed by PercentageText.
        /// </summary>
        [JsonIgnore]
        public string ResultText => ParticipantCount + "/" + TotalCount + $" {this.PercentageText:P2}";
    }
}
