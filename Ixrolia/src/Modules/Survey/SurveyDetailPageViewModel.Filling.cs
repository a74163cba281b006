/*
 * Implements OpenFillingPage by pushing the filling page for the same survey id.
 */
using Ixrolia.Utility;

namespace Ixrolia.Modules.Survey
{
    public partial class SurveyDetailPageViewModel
    {
        async partial void OpenFillingPage()
        {
            await NavigationManager.NavigateTo(new SurveyFillingPage(SurveyExternalId));
        }
    }
}
