/*
 * Carries one question's results. When its choices are assigned, it writes each choice's
 * percentage text so that the shown values can add up to 100. Comment-type questions are flagged
 * for the view.
 */
using System.Linq;
using MvvmHelpers;
using Newtonsoft.Json;
using Ixrolia.Core.Base;

namespace Ixrolia.Modules.Survey.Models
{
    public class SurveyQuestionResultDto : BindableBase
    {
        private ObservableRangeCollection<SurveyChoiceResultDto> _choices;

        public string ExternalId { get; set; }
        public int Index { get; set; }
        public string Text { get; set; }
        public QuestionType Type { get; set; }
        public int ParticipantCount { get; set; }
        public string Comment { get; set; }

        public ObservableRangeCollection<SurveyChoiceResultDto> Choices
        {
            get => _choices;
            set
            {
                // A null or empty list skips the text pass but is still stored.
                if (value != null && value.Any())
                {
                    var sum = value.Sum(x => x.Percentage);

                    // When the rounded percentages sum to more than 0 and less than 100, one
                    // choice gets the shortfall; a sum of zero or of 100 or more is left as it is.
                    var hasDefect = sum > 0 && sum < 100.00M;
                    var maxDecimalPart = value.Max(x => x.PercentageDecimalPart);
                    var isDefectApplied = false;

                    foreach (var item in value)
                    {
                        var percentageText = item.Percentage;

                        // Only the first choice with the largest decimal part absorbs the
                        // shortfall: three choices at 33.33 sum to 99.99, so the first becomes
                        // 33.34.
                        if (hasDefect && !isDefectApplied && item.PercentageDecimalPart == maxDecimalPart)
                        {
                            percentageText = item.Percentage + (100 - sum);
                            isDefectApplied = true;
                        }

                        item.PercentageText = percentageText.ToString("0.##");
                    }
                }

                SetProperty(ref _choices, value);
            }
        }

        [JsonIgnore]
        public bool IsComment => Type == QuestionType.Comment;
    }
}
