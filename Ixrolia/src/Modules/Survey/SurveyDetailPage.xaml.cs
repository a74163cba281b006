/*
 * Hosts a survey's detail screen: it creates SurveyDetailPageViewModel through InitViewModel,
 * passing the id as the typed string parameter, and then loads its XAML.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyDetailPage : BaseViewPage
    {
        public SurveyDetailPage(string surveyExternalId)
        {
            InitViewModel<SurveyDetailPageViewModel>(new TypedParameter(typeof(string), surveyExternalId));
            InitializeComponent();
        }
    }
}
