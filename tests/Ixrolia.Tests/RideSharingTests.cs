/*
 * Drives the app's ride-sharing screens through the live Xamarin.Forms element tree, then checks
 * the results in board view models and in the labels the pages show. Each test signs in and opens
 * the board as a modal, then works the ride form or the ride detail page. It does this by setting
 * control values, executing commands and firing gesture recognizers, with UI work done inside
 * _app.Device.Run. Its finally block calls Close, which pops every modal page so the next test in
 * the shared "App" collection starts with an empty modal stack. The tests rely on posts on the
 * server's board, and the edit and unpublish tests both change MyRide.
 */
using System;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.RideSharing;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.Search;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// Rides on the site board: offering one, viewing, editing, unpublishing and reporting one.
    /// </summary>
    [Collection("App")]
    public sealed class RideSharingTests
    {
        /// <summary>
        /// The limit for every WaitFor call and for the navigation task in OpenBoard.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        /// <summary>
        /// The form's validation text. The first test expects it among the starting point field's
        /// labels and as the time picker's ErrorMessage.
        /// </summary>
        private const string Required = "This field is required";
        /// <summary>
        /// A ride owned by the signed-in user. It must be listed in tab 0 (all posts) for the
        /// unpublish test and in tab 1 (the user's own) for the edit test.
        /// </summary>
        private const string MyRide = "Evening ride to Central station";
        private readonly AppFixture _app;

        public RideSharingTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ARideWithNoDepartureGetsTheAppsCheck()
        {
            try
            {
                // The form is left without a starting point or time so that publishing has to be
                // refused.
                var form = NewRide();
                _app.Device.Run(() =>
                {
                    Type(Ui.FindAll<IconableEntry>(form).First(), "Ride to the airport");
                    // The second ride type is chosen. With it the single time picker is checked as
                    // required.
                    Ui.FindAll<IconablePicker>(form).Single().OnItemSelected(Form(form).RideSharingTypes[1]);
                    Form(form).PublishCommand.Execute(null);
                    Assert.Contains(Required, Texts(Field(form, "Enter the starting point")));
                    Assert.Equal(Required, Ui.FindAll<IconableTimePicker>(form).Single().ErrorMessage);
                });
                // The form is still the current page, so the refused publish did not navigate
                // away.
                Assert.Same(form, _app.Device.CurrentPage);
            }
            finally
            {
                // Runs even after a failed assertion, so no board modal is left open for later
                // tests.
                Close();
            }
        }

        [Fact]
        public void ACompleteRideAppearsOnTheBoardWithWhatWasEntered()
        {
            try
            {
                var form = NewRide();
                // The title is typed before PickPlace, because each PickPlace call leaves the form
                // for the search page and waits to come back.
                _app.Device.Run(() => Type(Ui.FindAll<IconableEntry>(form).First(), "Weekly ride to the airport"));
                // The chosen place shows on the detail with the site prefix, as "Demo Residence,
                // Block A" checked below.
                PickPlace(form, "Enter the starting point", "Block A");
                PickPlace(form, "Enter the destination", "Airport");
                _app.Device.Run(() =>
                {
                    // The first ride type is used here, together with day rows taken from
                    // RideTimes.
                    Ui.FindAll<IconablePicker>(form).Single().OnItemSelected(Form(form).RideSharingTypes[0]);
                    var monday = Form(form).RideTimes[0];
                    // The rows at indexes 0 and 2 of RideTimes are tapped to select those days.
                    TapItem(form, monday);
                    TapItem(form, Form(form).RideTimes[2]);
                    // The time is set only on the picker bound to the first day. The "Apply to
                    // all" label tapped next copies it to the other selected day.
                    Ui.FindAll<TransparentTimePicker>(form).First(x => x.BindingContext == monday).Time = new TimeSpan(8, 15, 0);
                    TapLast(Ui.FindAll<Label>(form).First(x => x.BindingContext == monday && x.Text == "Apply to all"));
                    Type(Ui.FindAll<IconableEditor>(form).Single(), "Two seats free, no big luggage.");
                    Ui.FindAll<Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox>(form).Single().Value = 75m;
                    TapItem(form, Form(form).Conditions.First(x => x.Title == "Pets allowed"));
                    // Taps the last two radio options in tree order. Each is tapped once through
                    // its MainLayout recognizer.
                    Ui.FindAll<RadioCheckbox>(form).TakeLast(2).ToList().ForEach(Tap);
                    Form(form).PublishCommand.Execute(null);
                });
                // Publishing from the form opens a detail page, and only that page's "Publish"
                // button finishes the ride.
                Press(_app.WaitForPage<RideSharingDetailPage>(), "Publish");
                // The new ride is expected in tab 0, the list of all posts.
                Assert.True(_app.Device.WaitFor(() => Titles(0).Contains("Weekly ride to the airport"), Wait));

                var detail = Open(0, "Weekly ride to the airport");
                // Texts leaves out hidden labels, so each expected string must be visibly shown on
                // the detail.
                Assert.True(_app.Device.WaitFor(() => new[] { "Demo Residence, Block A", "Airport", "Two seats free, no big luggage.", "Yes" }.All(Texts(detail).Contains), Wait));
                // Monday and Wednesday show the time applied to all days.
                Assert.Equal(2, _app.Device.Run(() => Texts(detail).Count(x => x == "08:15")));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void EditingAnOwnRideChangesItsDetail()
        {
            try
            {
                OpenBoard();
                // The owner's detail page offers "Update", which reopens the ride in the create
                // form.
                Press(Open(1, MyRide), "Update");
                var form = _app.WaitForPage<RideSharingCreatePage>();
                // Typing waits until the form's ride carries an ExternalId, so the note is set on
                // the existing ride being edited.
                Assert.True(_app.Device.WaitFor(() => Form(form).CurrentRideSharing.ExternalId != null, Wait));
                _app.Device.Run(() =>
                {
                    Type(Ui.FindAll<IconableEditor>(form).Single(), "Leaving at half past six now.");
                    Form(form).PublishCommand.Execute(null);
                });
                // An edit goes through the same detail-page "Publish" step as a new ride.
                Press(_app.WaitForPage<RideSharingDetailPage>(), "Publish");
                // After an edit is published, the app returns to the board list.
                Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage is SiteBoardPage, Wait));

                // The ride is reopened to read its detail again with the changed note.
                var detail = Open(1, MyRide);
                Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("Leaving at half past six now."), Wait));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void UnpublishingAnOwnRideRemovesItFromTheBoard()
        {
            try
            {
                OpenBoard();
                var detail = Open(0, MyRide);
                Press(detail, "Unpublish");
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<RemoveReasonPopup>(detail).Any(), Wait));
                // Clicks the popup's single button without choosing anything else.
                _app.Device.Run(() => Ui.FindAll<Button>(Ui.FindAll<RemoveReasonPopup>(detail).Single()).Single().SendClicked());
                // An unpublished ride leaves tab 0 but stays in the owner's tab 1.
                Assert.True(_app.Device.WaitFor(() => !Titles(0).Contains(MyRide) && Titles(1).Contains(MyRide), Wait));

                // The same detail page now offers "Publish again", which puts the ride back on tab
                // 0.
                Press(detail, "Publish again");
                Assert.True(_app.Device.WaitFor(() => Titles(0).Contains(MyRide), Wait));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void AnotherUsersRideShowsItsVehicleAndCanBeReported()
        {
            try
            {
                OpenBoard();
                // A ride owned by another user on the board, so the detail shows the vehicle and
                // offers "Report".
                var detail = Open(0, "Weekday ride to the airport");
                Assert.True(_app.Device.WaitFor(() => new[] { "Renault", "Clio", "5559876543", "Airport" }.All(Texts(detail).Contains), Wait));
                // Its photo's tile takes the image size the page computes, not the page's own.
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<FFImageLoading.Forms.CachedImage>(detail).Any(x => x.BindingContext is ImageDto), Wait));
                _app.Device.Run(() =>
                {
                    var photo = Ui.FindAll<FFImageLoading.Forms.CachedImage>(detail).Single(x => x.BindingContext is ImageDto);
                    // Compares the photo's requested width and height with the ImageWidth and
                    // ImageHeight the detail page holds, as one tuple.
                    Assert.Equal((detail.ImageWidth, detail.ImageHeight), (photo.WidthRequest, photo.HeightRequest));
                });
                Press(detail, "Report");
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<ReportReasonPopup>(detail).Any(), Wait));
                _app.Device.Run(() =>
                {
                    var popup = Ui.FindAll<ReportReasonPopup>(detail).Single();
                    // Picks the first reason before submitting.
                    Tap(Ui.FindAll<RadioCheckbox>(popup).First());
                    Ui.FindAll<Button>(popup).Single().SendClicked();
                });
                // The confirmation is read from the detail page's visible labels.
                Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("Your report is under review."), Wait));
            }
            finally
            {
                Close();
            }
        }

        private void OpenBoard()
        {
            // Signs in as the demo resident and waits for the main tabs.
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
            // Marks the onboarding as already seen, so the board opens directly rather than
            // through the onboarding pages.
            CacheHelper.SetAsync(CacheKeys.IsOnboardingShowed, true).Wait();
            // The navigation task is awaited with Wait as its limit, and the assert fails if it
            // does not finish in time.
            Assert.True(_app.Device.Run(() => NavigationManager.NavigateToMyBoard()).Wait(Wait));
            _app.WaitForPage<SiteBoardPage>();
        }

        /// <summary>
        /// "New post" on the board, then the ride.
        /// </summary>
        private RideSharingCreatePage NewRide()
        {
            OpenBoard();
            // Selects tab 0 and keeps its root page. The post-type sheet is searched for under
            // that page.
            var board = _app.Device.Run(() =>
            {
                Tabs().CurrentPage = Tabs().Children[0];
                return ((NavigationPage)Tabs().Children[0]).RootPage;
            });
            _app.Device.Run(() => Board(0).NewPostCommand.Execute(null));
            // Held as a function so that each poll searches the tree again, since the sheet's item
            // views appear only after NewPostCommand runs. The item wanted is a tappable view
            // bound to the RideSharing post type.
            Func<View> ride = () => Ui.FindAll<View>(board).FirstOrDefault(x => x.BindingContext is PostTypeDto { Id: BoardPostType.RideSharing } && x.GestureRecognizers.Any());
            Assert.True(_app.Device.WaitFor(() => ride() != null, Wait));
            _app.Device.Run(() => TapLast(ride()));
            // Tapping the ride-sharing item opens the create form, which is returned for the test
            // to fill in.
            return _app.WaitForPage<RideSharingCreatePage>();
        }

        /// <summary>
        /// Opens the location search from the form's field and picks the place found for the text.
        /// </summary>
        private void PickPlace(Page form, string field, string text)
        {
            // Tapping the field's last recognizer opens the location search page.
            _app.Device.Run(() => TapLast(Field(form, field)));
            var search = _app.WaitForPage<SearchPage>();
            _app.Device.Run(() => Ui.FindAll<SearchBar>(search).Single().Text = text);
            // Waits for exactly one result, so that row 0 is the place searched for.
            Assert.True(_app.Device.WaitFor(() => ((SearchPageViewModel)search.BindingContext).Items.Count == 1, Wait));
            _app.Device.Run(() => Ui.FindAll<ListView>(search).Single().NotifyRowTapped(0, null));
            // Choosing a row returns to the same form page.
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage == form, Wait));
        }

        private static RideSharingCreatePageViewModel Form(Page form) => (RideSharingCreatePageViewModel)form.BindingContext;

        /// <summary>
        /// The location field whose placeholder is that text.
        /// </summary>
        private static View Field(Page form, string placeHolder) => (View)Ui.FindAll<Label>(form).First(x => x.Text == placeHolder).Parent;

        /// <summary>
        /// The texts shown: labels not hidden themselves or by a layout around them.
        /// </summary>
        private static string[] Texts(Element root) => Ui.FindAll<Label>(root).Where(label =>
        {
            // Walks from the label up to root and drops the label if it, or any element between it
            // and root, has IsVisible false. Root's own visibility is not checked. For example, a
            // label inside a hidden StackLayout is skipped even when the label's own IsVisible is
            // true.
            for (Element element = label; element != root; element = element.Parent)
                if (element is VisualElement { IsVisible: false })
                    return false;
            return true;
        }).Select(x => x.Text).ToArray();

        /// <summary>
        /// Taps the row the list made for the item.
        /// </summary>
        private static void TapItem(Page form, object item) => TapLast(Ui.FindAll<View>(form).First(x => x.BindingContext == item && x.GestureRecognizers.Any()));

        /// <summary>
        /// Fires the view's last recognizer. The cast throws if that recognizer is not a
        /// TapGestureRecognizer.
        /// </summary>
        private static void TapLast(View view) => ((TapGestureRecognizer)view.GestureRecognizers.Last()).SendTapped(view);

        /// <summary>
        /// A RadioCheckbox reacts to the first recognizer on its MainLayout, and the tap is sent
        /// with that layout as sender.
        /// </summary>
        private static void Tap(RadioCheckbox option) => ((TapGestureRecognizer)option.MainLayout.GestureRecognizers[0]).SendTapped(option.MainLayout);

        private static void Type(View field, string text)
        {
            // The field must hold exactly one input view. Anything other than an Entry is cast to
            // Editor.
            var input = Ui.FindAll<InputView>(field).Single();
            if (input is Entry entry)
                entry.Text = text;
            else
                ((Editor)input).Text = text;
        }

        private void Press(Page page, string text)
        {
            // The button is searched for again on every call, and only a visible one with that
            // exact text counts. Two visible buttons with the same text make SingleOrDefault
            // throw.
            Func<IconableButton> button = () => Ui.FindAll<IconableButton>(page).SingleOrDefault(x => x.Text == text && x.IsVisible);
            // The button text is passed as the assert message, so a timeout shows which button
            // never appeared.
            Assert.True(_app.Device.WaitFor(() => button() != null, Wait), text);
            _app.Device.Run(() => button().Command.Execute(null));
        }

        /// <summary>
        /// The board's tabbed page is expected to be the topmost modal page.
        /// </summary>
        private SiteBoardTabbedPage Tabs() => (SiteBoardTabbedPage)Application.Current.MainPage.Navigation.ModalStack.Last();

        /// <summary>
        /// Each tab is a NavigationPage, and its root page's binding context is the list's view
        /// model.
        /// </summary>
        private SiteBoardPageViewModel Board(int tab) => _app.Device.Run(() => (SiteBoardPageViewModel)((NavigationPage)Tabs().Children[tab]).RootPage.BindingContext);

        /// <summary>
        /// Post titles in list order, the same order Open uses to find a row index.
        /// </summary>
        private string[] Titles(int tab) => _app.Device.Run(() => Board(tab).Posts.Select(x => x.Title).ToArray());

        /// <summary>
        /// Taps the post in the tab's list and gives its detail page once it has loaded.
        /// </summary>
        private RideSharingDetailPage Open(int tab, string title)
        {
            // Waits for the title first, so IndexOf cannot return -1. With duplicate titles, the
            // first row is tapped.
            Assert.True(_app.Device.WaitFor(() => Titles(tab).Contains(title), Wait));
            _app.Device.Run(() =>
            {
                Tabs().CurrentPage = Tabs().Children[tab];
                Ui.FindAll<CustomListView>(((NavigationPage)Tabs().Children[tab]).RootPage).Single().NotifyRowTapped(Array.IndexOf(Titles(tab), title), null);
            });
            var detail = _app.WaitForPage<RideSharingDetailPage>();
            // The detail counts as loaded once it visibly shows the post's title.
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains(title), Wait));
            return detail;
        }

        private void Close()
        {
            _app.Device.Run(() =>
            {
                // The modal stack is copied so that popping does not change the collection being
                // looped over, and each copied entry triggers one pop. The pops are not awaited,
                // and a missing MainPage gives an empty loop.
                foreach (var _ in Application.Current.MainPage?.Navigation.ModalStack.ToList() ?? new System.Collections.Generic.List<Page>())
                    Application.Current.MainPage.Navigation.PopModalAsync(false);
            });
            // Accepts either no MainPage (Count is null) or an empty modal stack.
            Assert.True(_app.Device.WaitFor(() => Application.Current.MainPage?.Navigation.ModalStack.Count is null or 0, Wait));
        }
    }
}
