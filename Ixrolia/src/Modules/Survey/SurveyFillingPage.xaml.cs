/*
 * Hosts the survey filling screen: it creates SurveyFillingPageViewModel with the survey's
 * external id as a typed string parameter and then loads its XAML.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyFillingPage : BaseViewPage
    {
        public SurveyFillingPage(string surveyExternalId)
        {
            InitViewModel<SurveyFillingPageViewModel>(new TypedParameter(typeof(string), surveyExternalId));
            InitializeComponent();
        }
    }
}
