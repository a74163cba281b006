/*
 * Collects and sends user feedback. The constructor takes the e-mail from the logged-in user,
 * locks the field when one is known, and adds the validation rules. The send command runs
 * SendFeedback through LoadPartialData. SendFeedback validates, fills CurrentFeedback and calls
 * IFeedbackService. On success it tracks an analytics event and shows a success popup whose button
 * goes back.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Validation;
using Ixrolia.Core.Validation.Rules;
using Ixrolia.Core.ViewModel;
using Ixrolia.DependencyServices;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Feedback.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Feedback
{
    /// <summary>
    /// Feedback to the app team: a description, photos and, for a user whose e-mail the app does
    /// not know, an e-mail address. Feedback sent with an error's detail is a complaint, any other
    /// a suggestion.
    /// </summary>
    public class FeedbackPageViewModel : BaseViewModel
    {
        private readonly IFeedbackService _feedbackService;
        private readonly string _errorDetail;

        public FeedbackDto CurrentFeedback { get; } = new FeedbackDto();
        public ValidatableProperty<string> InternalEmail { get; } = new ValidatableProperty<string>();
        public ValidatableProperty<string> InternalDescription { get; } = new ValidatableProperty<string>();
        public bool IsEmailDisabled { get; }

        public ICommand SendFeedbackCommand { get; set; }

        public FeedbackPageViewModel(string errorDetail, IFeedbackService feedbackService)
        {
            _feedbackService = feedbackService;
            _errorDetail = errorDetail;
            // Null when there is no user or the user has no address; the field then stays
            // editable.
            InternalEmail.Value = LoginProvider.GetUser()?.EmailAddress;
            IsEmailDisabled = !string.IsNullOrEmpty(InternalEmail.Value);
            // An empty or blank e-mail passes, so the address is optional; a filled one must be an
            // e-mail address once trimmed.
            InternalEmail.Validations.Add(new PredicateRule<string> { ValidationMessage = AppResources.EnterValidEmailAddress, Predicate = x => string.IsNullOrWhiteSpace(x) || x.Trim().IsEmailAddress() });
            InternalDescription.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.DescriptionFieldCanNotBeEmpty });
            InitCommands();
        }

        protected override void InitCommands()
        {
            SendFeedbackCommand = new CustomCommand(async () => await LoadPartialData(true, SendFeedback));
        }

        private async Task SendFeedback()
        {
            // The e-mail is validated into a variable first so that the || below cannot skip it;
            // both fields then show their messages even when the description fails.
            var isEmailValid = InternalEmail.Validate();
            if (!InternalDescription.Validate() || !isEmailValid)
                return;

            CurrentFeedback.Description = InternalDescription.Value.Trim();
            CurrentFeedback.EmailAddress = InternalEmail.Value.Trim();
            CurrentFeedback.Exception = _errorDetail;
            // A null or empty error detail makes a suggestion, any other text a complaint; the
            // detail itself goes along as Exception either way.
            CurrentFeedback.Type = string.IsNullOrEmpty(_errorDetail) ? FeedbackType.Suggestion : FeedbackType.Complaint;
            var result = await _feedbackService.SendFeedback(CurrentFeedback);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            AnalyticsHelper.TrackAppEvent(EventCategory.SendFeedback);
            // The popup's button command navigates back from the feedback page.
            await DialogManager.ShowInformationPopup(DialogType.Success, AppResources.FeedbackReceivedAndUnderReview, buttonCommand: new CustomCommand(NavigationManager.GoBack));
        }
    }
}
