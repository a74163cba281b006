/*
 * Code-behind for the survey screen: a BaseViewPage whose constructor sets up a
 * SurveyPageViewModel and then loads the page's XAML, compiled at build time.
 */
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Survey.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyPage : BaseViewPage
    {
        public SurveyPage()
        {
            InitViewModel<SurveyPageViewModel>();
            InitializeComponent();
        }
    }
}
