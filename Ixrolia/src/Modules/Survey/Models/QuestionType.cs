/*
 * Numbers question kinds from 1, so zero, the default value, is no kind.
 */
namespace Ixrolia.Modules.Survey.Models
{
    public enum QuestionType
    {
        Radio = 1,
        Checkbox = 2,
        Comment = 3
    }
}
