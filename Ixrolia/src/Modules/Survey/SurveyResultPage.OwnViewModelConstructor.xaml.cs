/*
 * The result page builds its own parameterless view model after InitializeComponent, so its
 * bindings resolve against a fresh SurveyResultViewModel.
 */
using Ixrolia.Core.Constants;
using Ixrolia.Core.View;
using Ixrolia.Modules.Survey.Models;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyResultPage : BaseViewPage
    {
        public SurveyResultPage()
        {
            InitializeComponent();

            BindingContext = new SurveyResultViewModel();
        }
    }
}
