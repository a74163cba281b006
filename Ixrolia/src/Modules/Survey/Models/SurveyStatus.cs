/*
 * Two survey states, numbered from one, so zero names neither.
 */
namespace Ixrolia.Modules.Survey.Models
{
    public enum SurveyStatus
    {
        InProgress = 1,
        Completed = 2
    }
}
