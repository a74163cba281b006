/*
 * Builds the feedback screen by passing optional error text to its view model, then loading the
 * compiled XAML layout.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Feedback
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackPage : BaseViewPage
    {
        public FeedbackPage(string errorDetail = "")
        {
            // Autofac matches this parameter by type, so the error text fills the view model's
            // string constructor argument, or is empty if none is given.
            this.InitViewModel<FeedbackPageViewModel>(new TypedParameter(
                                                          typeof(string),
                                                          errorDetail));
            InitializeComponent();
        }
    }
}
