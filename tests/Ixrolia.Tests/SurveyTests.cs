/*
 * Drives the survey screens end to end against the seeded site. Each test signs in and shows a
 * survey page as the main page. It then reads back what the page's lists, labels and toasts show,
 * or what the survey service returns. Listed switches the segmented control to a tab and polls
 * until that tab's list has items and has finished loading. Tap runs the tapped command of the
 * visible list that holds a survey. Later checks wait for the expected text to appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.IOC;
using Ixrolia.Modules;
using Ixrolia.Modules.Survey;
using Ixrolia.Modules.Survey.Models;
using Ixrolia.Utility;
using MvvmHelpers;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// Surveys of the seeded site: "Garden renovation" and "Pool opening hours" are open, "Security company
    /// satisfaction" has ended with three neighbours' answers (2 satisfied, 1 not).
    /// </summary>
    [Collection("App")]
    public sealed class SurveyTests
    {
        /// <summary>
        /// Survey ids used with SurveyDetailPage and the service. The saving test needs Pool still
        /// unanswered by the signed-in user, because a second save is refused.
        /// </summary>
        private const string Garden = "3c1f7a20-5b8e-4d2a-9f61-0a7e4b2c5d01";
        private const string Pool = "3c1f7a20-5b8e-4d2a-9f61-0a7e4b2c5e01";
        /// <summary>
        /// The shared fixture comes from the "App" collection and is handed in through the
        /// constructor.
        /// </summary>
        private readonly AppFixture _app;

        public SurveyTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void OngoingAndCompletedSurveysOfTheSiteAreListed()
        {
            var page = OpenSurveys();

            var ongoing = Listed(page, 0);
            Assert.Contains("Garden renovation", ongoing.Select(x => x.Title));
            Assert.DoesNotContain("Security company satisfaction", ongoing.Select(x => x.Title));
            // This title must not appear in the ongoing tab at all.
            Assert.DoesNotContain("Lake Garden boat dock", ongoing.Select(x => x.Title));

            var completed = Listed(page, 1);
            // Single fails if the title is missing or listed twice, so this also proves the survey
            // appears exactly once in the completed tab.
            Assert.Equal(3, completed.Single(x => x.Title == "Security company satisfaction").ParticipantCount);
            Assert.DoesNotContain("Garden renovation", completed.Select(x => x.Title));
        }

        [Fact]
        public void ASurveyLinkOpensItsDetailAndAnUnknownOneTheServersMessage()
        {
            SignIn();
            // An open survey the user has not answered shows the participate button and hides the
            // result button.
            var page = Open(() => new SurveyDetailPage(Garden));
            Assert.True(_app.Device.WaitFor(() => Texts(page).Contains("Garden renovation"), TimeSpan.FromSeconds(10)));
            Assert.True(_app.Device.Run(() => page.FindByName<IconableButton>("participateButton").IsVisible));
            Assert.False(_app.Device.Run(() => page.FindByName<IconableButton>("resultButton").IsVisible));

            // A fresh random id is unknown to the server, so the detail page shows the server's
            // not-found message as a toast.
            page = Open(() => new SurveyDetailPage(Guid.NewGuid().ToString()));
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(page) == "The survey was not found.", TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void ACompletedSurveyOpensItsResultsCountedFromTheStoredAnswers()
        {
            var page = OpenSurveys();
            var survey = Listed(page, 1).Single(x => x.Title == "Security company satisfaction");
            // Tapping a completed survey leads to its result page rather than its detail page.
            Tap(page, survey);

            var result = _app.WaitForPage<SurveyResultPage>();
            // Two of three answers give 2/3, shown as 66.67 with two decimals; one of three gives
            // 33.33. On failure, every label text is printed.
            Assert.True(_app.Device.WaitFor(() => Texts(result).Contains("2/3 66.67"), TimeSpan.FromSeconds(10)), string.Join(" | ", Texts(result)));
            Assert.Contains("1/3 33.33", Texts(result));
            // A question no one answered shows no share at all, not a made-up 100.
            Assert.Equal(2, Texts(result).Count(x => x == "0/0 0"));
        }

        [Fact]
        public void SavedAnswersCloseTheSurveyForTheUserAndCountInItsResults()
        {
            SignIn();
            var detail = Open(() => new SurveyDetailPage(Pool));
            var service = AppContainer.Instance.Resolve<ISurveyService>();
            // The questions come straight from the service, blocking on Result, instead of through
            // the filling page.
            var questions = service.GetSurveyQuestions(Pool).Result.Data;

            // As the filling page's Next does: a required question left empty gets the app's check.
            questions[0].Choices.Single(x => x.Text == "09:00").IsSelected = true;
            Assert.True(questions[0].IsValid());
            Assert.False(questions[1].IsValid());
            // The test expects the failed check on questions[1] to bring up the required-field
            // toast on the page now shown, which is the detail page.
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(detail) == "This field is required", TimeSpan.FromSeconds(5)));

            questions[1].Comment = "Open at nine.";
            Assert.True(questions[1].IsValid());
            Assert.True(service.SaveSurveyResponse(Pool, questions).Result.Success);
            // Saving the same survey a second time is refused with the server's message, so each
            // user answers at most once.
            var again = service.SaveSurveyResponse(Pool, questions).Result;
            Assert.False(again.Success);
            Assert.Equal("You have already answered this survey.", again.Message);

            var page = OpenSurveys();
            // Once answered, the survey leaves the ongoing tab even though it is still open.
            Assert.DoesNotContain("Pool opening hours", Listed(page, 0).Select(x => x.Title));
            var survey = Listed(page, 1).Single(x => x.Title == "Pool opening hours");
            Assert.True(survey.IsAnsweredBefore);
            // The count of 2 includes the response just saved.
            Assert.Equal(2, survey.ParticipantCount);

            Tap(page, survey);
            var result = _app.WaitForPage<SurveyResultPage>();
            // One of the two participants per choice gives 1/2, which is written as 50 without
            // decimals.
            Assert.True(_app.Device.WaitFor(() => Texts(result).Contains("1/2 50"), TimeSpan.FromSeconds(10)), string.Join(" | ", Texts(result)));
            Assert.Contains("Open at nine.", Texts(result));
            // The view model marks the user's own choice as selected, so the result page can show
            // what this user picked.
            var own = _app.Device.Run(() => ((SurveyResultViewModel)result.BindingContext).SurveyResult.Questions[0].Choices.Single(x => x.IsSelected).Text);
            Assert.Equal("09:00", own);
        }

        private void SignIn()
        {
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
        }

        /// <summary>
        /// Shows the page in a navigation page of its own; the Home tab's menu that opens it comes with that tab.
        /// </summary>
        private T Open<T>(Func<T> create) where T : Page
        {
            // Replacing the whole main page gives the page a fresh navigation stack. The page is
            // created inside Run, on the UI thread.
            _app.Device.Run(() => NavigationManager.SetToMainPage(new CustomNavigationPage(create())));
            return _app.WaitForPage<T>();
        }

        private SurveyPage OpenSurveys()
        {
            // Ui.SignIn signs out and restarts the app first, so each call starts from the login
            // page.
            SignIn();
            return Open(() => new SurveyPage());
        }

        /// <summary>
        /// Shows a tab through the segmented control (0 ongoing, 1 completed) and gives the surveys its list shows.
        /// </summary>
        private List<SurveyDto> Listed(SurveyPage page, int tab)
        {
            _app.Device.Run(() =>
            {
                // The page must hold exactly one segmented control, or Single throws.
                var segments = Ui.FindAll<SegmentedControl>(page).Single();
                (tab == 0 ? segments.LeftButtonCommand : segments.RightButtonCommand).Execute(null);
            });
            // This holds the items from the last poll. The wait needs at least one item, so Listed
            // cannot be used to check an empty tab.
            List<SurveyDto> surveys = null;
            Assert.True(_app.Device.WaitFor(() =>
            {
                var tabContent = ((SurveyPageViewModel)page.BindingContext).TabContents[tab];
                // Each tab has its own list. The right one is found by its binding context being
                // that tab's content.
                var list = Ui.FindAll<CustomListView>(page).SingleOrDefault(x => x.BindingContext == tabContent);
                // The list's groups are flattened into one list of surveys. If the source is not
                // yet grouped surveys, the result is null and the poll keeps waiting.
                surveys = (list?.ItemsSource as IEnumerable<Grouping<string, SurveyDto>>)?.SelectMany(x => x).ToList();
                return surveys?.Count > 0 && !tabContent.IsDataLoading;
            }, TimeSpan.FromSeconds(10)));
            return surveys;
        }

        /// <summary>
        /// Only the visible list that holds the survey is used. Contains relies on the survey's
        /// equality, which holds because the item came from that list.
        /// </summary>
        private void Tap(SurveyPage page, SurveyDto survey) => _app.Device.Run(() =>
            Ui.FindAll<CustomListView>(page).Single(x => x.IsVisible && x.ItemsSource is IEnumerable<Grouping<string, SurveyDto>> groups && groups.SelectMany(g => g).Contains(survey))
                .TappedCommand.Execute(survey));

        private List<string> Texts(Page page) => _app.Device.Run(() =>
            Ui.FindAll<Label>(page).Select(x => x.FormattedText?.ToString() ?? x.Text).ToList());
    }
}
