using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.Core.Base;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Newtonsoft.Json;

namespace Ixrolia.Modules.Survey.Models
{
    /// <summary>
    /// A question with the user's answer: the selected choices, or the comment of a comment question.
    /// </summary>
    public class SurveyQuestionDto : BindableBase
    {
        private string _comment;

        public string ExternalId { get; set; }
        public int Index { get; set; }
        public string Text { get; set; }
        public QuestionType Type { get; set; }
        public bool IsRequired { get; set; }
        public List<SurveyChoiceDto> Choices { get; set; }

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        [JsonIgnore]
        public bool IsComment => Type == QuestionType.Comment;

        [JsonIgnore]
        public RepeaterSelectionMode SelectionMode => Type == QuestionType.Checkbox ? RepeaterSelectionMode.Multiple : RepeaterSelectionMode.Single;

        /// <summary>
        /// A required question needs a selected choice, or a comment when it is a comment question;
        /// when it has none the user is told so.
        /// </summary>
        public bool IsValid()
        {
            var isAnswered = IsComment ? !string.IsNullOrWhiteSpace(Comment) : Choices?.Any(x => x.IsSelected) == true;
            if (IsRequired && !isAnswered)
            {
                DialogManager.ShowToast(AppResources.MandatoryField, TimeSpan.FromSeconds(3), ToastType.Warning);
                return false;
            }
            return true;
        }
    }
}
