/*
 * Carries one answered question: the chosen answer IDs and any free-text comment.
 */
using System.Collections.Generic;

namespace Ixrolia.Modules.Survey.Models
{
    public class SurveyResponseDto
    {
        public string QuestionExternalId { get; set; }
        public IEnumerable<string> AnswersExternalIds { get; set; }
        public string Comment { get; set; }
    }
}
