/*
 * Drives the site board through the live element tree of the running app. It covers the
 * first-visit onboarding, the two post lists, creating an ad and a help request, unpublishing and
 * republishing, and reporting. Each test signs in through OpenBoard, which first sets or clears
 * the onboarding cache flag. Posts are opened by tapping rows in a tab's CustomListView, and
 * results are read from the tab view models' Posts. In these tests tab 0 lists all of the site's
 * posts and tab 1 the user's own. Close in each finally block pops every modal page, because the
 * "App" collection fixture, its device and its server data are shared by all tests.
 */
using System;
using System.IO;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Ad;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.Onboarding;
using Ixrolia.Modules.Search;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Utility;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The site board: its onboarding, its lists, ads and help requests.
    /// </summary>
    [Collection("App")]
    public sealed class SiteBoardTests
    {
        /// <summary>
        /// The limit for every WaitFor and for the navigation task in OpenBoard.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
        private readonly AppFixture _app;

        public SiteBoardTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheFirstVisitShowsTheOnboardingAndALaterOneTheBoard()
        {
            try
            {
                // Clears the onboarding flag, so the board opens through the onboarding pages.
                OpenBoard(onboardingShown: false);
                // The three onboarding pages must appear in this order, and each is dismissed by
                // its single button.
                foreach (var step in new[] { typeof(SiteBoardOnboardingPage), typeof(AdvertOnboardingPage), typeof(BoardMessageOnboardingPage) })
                {
                    Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage?.GetType() == step, Wait), step.Name);
                    _app.Device.Run(() => Ui.FindAll<Button>(_app.Device.CurrentPage).Single().SendClicked());
                }
                // After the last onboarding page, the board opens on My board.
                Assert.True(MyBoard().IsMyBoard);

                Close();
                // Device.Shown builds up over the fixture's life, so only pages shown after this
                // count are checked.
                var shown = _app.Device.Shown.Count;
                OpenBoard();
                Assert.True(MyBoard().IsMyBoard);
                // With the flag set by OpenBoard, reopening must not show the first onboarding
                // page again.
                Assert.DoesNotContain(_app.Device.Shown.Skip(shown), x => x is SiteBoardOnboardingPage);
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void TheBoardListsTheSitesPostsAndMyBoardTheUsersOwn()
        {
            try
            {
                OpenBoard();
                // Tab 1, the user's own posts, lists "Bookshelf" and not "Baby stroller", which
                // belongs to another user.
                Assert.True(_app.Device.WaitFor(() => Titles(1).Contains("Bookshelf"), Wait));
                Assert.DoesNotContain("Baby stroller", Titles(1));
                // Tab 0 lists posts from every user, including the user's own "Bookshelf".
                Assert.True(_app.Device.WaitFor(() => new[] { "Bookshelf", "Need a ladder", "Baby stroller" }.All(Titles(0).Contains), Wait));
                Assert.DoesNotContain("Garden chairs", Titles(0));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void AnAdWithoutTitleGetsTheAppsCheckAndACompleteOneIsPreviewedPublishedAndUpdated()
        {
            // A small file named lamp.jpg is put in the device's Pictures folder for the gallery
            // pick below. The finally block deletes the folder.
            var pictures = Path.Combine(_app.DeviceDirectory, "Pictures");
            Directory.CreateDirectory(pictures);
            File.WriteAllBytes(Path.Combine(pictures, "lamp.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            try
            {
                OpenBoard();
                NewPost(BoardPostType.Ad);
                var form = _app.WaitForPage<AdCreatePage>();
                _app.Device.Run(() =>
                {
                    // The form's last IconableButton moves on to the preview. With nothing
                    // entered, it only marks the first entry as required.
                    Ui.FindAll<IconableButton>(form).Last().Command.Execute(null);
                    Assert.Equal("This field is required", Ui.FindAll<IconableEntry>(form).First().ErrorMessage);
                });
                // The refused step leaves the form as the current page.
                Assert.Same(form, _app.Device.CurrentPage);

                // Waits until every picker has items, since each one is set to its first item
                // below.
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<IconablePicker>(form).All(x => x.ItemsSource != null), Wait));
                _app.Device.Run(() =>
                {
                    var entries = Ui.FindAll<IconableEntry>(form).ToList();
                    // The entries in tree order are the title, the contact name and the phone.
                    Type(entries[0], "Desk lamp");
                    Type(entries[1], "Deniz Yılmaz");
                    Type(entries[2], "5551234567");
                    Type(Ui.FindAll<IconableEditor>(form).Single(), "Brass, with a bulb.");
                    foreach (var picker in Ui.FindAll<IconablePicker>(form))
                        picker.OnItemSelected(picker.ItemsSource.Cast<Entities.KeyValueDto>().First());
                    Ui.FindAll<SfNumericTextBox>(form).Single().Value = 250m;
                    // Taps every radio option after the first two.
                    Ui.FindAll<RadioCheckbox>(form).Skip(2).ToList().ForEach(Tap);
                    // The photo command opens a sheet of sources, and the gallery item is picked
                    // from it.
                    Ui.FindAll<GalleryControl>(form).Single().TakePhotoCommand.Execute(null);
                });
                TapSheetItem(form, x => x is Styles.Utility.DialogSource { Text1: "Choose from the gallery" });
                // The file written above becomes the ad's single image.
                Assert.True(_app.Device.WaitFor(() => ((AdCreatePageViewModel)form.BindingContext).Ad.Images.Count == 1, Wait));

                // The address is picked from the location search.
                _app.Device.Run(() => Ui.FindAll<ChooseControl>(form).Single().ControlFocus());
                var search = _app.WaitForPage<SearchPage>();
                _app.Device.Run(() => Ui.FindAll<SearchBar>(search).Single().Text = "Block B");
                // Exactly one result is awaited, so row 0 is the place searched for.
                Assert.True(_app.Device.WaitFor(() => ((SearchPageViewModel)search.BindingContext).Items.Count == 1, Wait));
                _app.Device.Run(() => Ui.FindAll<ListView>(search).Single().NotifyRowTapped(0, null));
                Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage == form, Wait));

                // With the form complete, the same last button now opens the preview.
                _app.Device.Run(() => Ui.FindAll<IconableButton>(form).Last().Command.Execute(null));
                var preview = _app.WaitForPage<AdPreviewPage>();
                var texts = _app.Device.Run(() => Ui.FindAll<Label>(preview).Select(x => x.Text).ToList());
                Assert.Contains("Desk lamp", texts);
                Assert.Contains("Brass, with a bulb.", texts);
                Assert.Contains("Electronics", texts);
                // Only the start and end of the price label are fixed, so the number's formatting
                // in between is left open.
                Assert.Contains(texts, x => x != null && x.StartsWith("250") && x.EndsWith(" TRY"));
                // The chosen place is shown with the site prefix.
                Assert.Contains("Demo Residence, Block B", texts);

                // Publishing from the preview lists the ad in the user's tab 1.
                Press(preview, "Publish");
                Assert.True(_app.Device.WaitFor(() => Titles(1).Contains("Desk lamp"), Wait));
                // My board is shown, and the board tab the ad was written from is back at its list.
                Assert.True(_app.Device.WaitFor(() => ((NavigationPage)Tabs().Children[0]).Navigation.NavigationStack.Count == 1, Wait));
                Assert.True(_app.Device.WaitFor(() => Titles(0).Contains("Desk lamp"), Wait));
                // After publishing, the listed image's URL points at the API, not at the local
                // file.
                Assert.StartsWith(_app.ApiUrl, Board(0).Posts.First(x => x.Title == "Desk lamp").Image.Url);

                // The server keeps the address: the detail shows it, and an update keeps it.
                Press(Open<AdPreviewPage>(1, "Desk lamp"), "Update ad");
                var update = _app.WaitForPage<AdCreatePage>();
                // The form is filled from the server, and the location must come back as it was
                // published.
                Assert.True(_app.Device.WaitFor(() => ((AdCreatePageViewModel)update.BindingContext).Ad.Location?.Value == "Demo Residence, Block B", Wait));
                // Goes on to the preview without changing anything, then publishes again.
                _app.Device.Run(() => Ui.FindAll<IconableButton>(update).Last().Command.Execute(null));
                Press(_app.WaitForPage<AdPreviewPage>(), "Publish");
                // After an update is published, the app returns to the board list.
                Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage is SiteBoardPage, Wait));
                var detail = Open<AdPreviewPage>(1, "Desk lamp");
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<Label>(detail).Any(x => x.Text == "Demo Residence, Block B"), Wait));
            }
            finally
            {
                Close();
                // Runs after Close and removes the picture written at the start.
                Directory.Delete(pictures, true);
            }
        }

        [Fact]
        public void AHelpRequestIsCreatedShownUnpublishedAndRepublished()
        {
            try
            {
                OpenBoard();
                NewPost(BoardPostType.Help);
                var form = _app.WaitForPage<HelpCreatePage>();
                _app.Device.Run(() =>
                {
                    Type(Ui.FindAll<IconableEntry>(form).First(), "Jump start");
                    Type(Ui.FindAll<IconableEditor>(form).Single(), "My car battery is flat.");
                    // Taps every radio option on the help form once.
                    Ui.FindAll<RadioCheckbox>(form).ToList().ForEach(Tap);
                    ((HelpCreatePageViewModel)form.BindingContext).SaveCommand.Execute(null);
                });
                // Saving a help request lists it in the user's tab 1 without a preview step.
                Assert.True(_app.Device.WaitFor(() => Titles(1).Contains("Jump start"), Wait));

                var detail = Open<HelpDetailPage>(1, "Jump start");
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<Label>(detail).Any(x => x.Text == "My car battery is flat."), Wait));
                UnpublishAndRepublish(detail, "Jump start");
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void AnOwnAdIsUnpublishedWithAReasonAndRepublished()
        {
            try
            {
                OpenBoard();
                // "Bookshelf" is one of the user's own ads, listed in tab 1.
                UnpublishAndRepublish(Open<AdPreviewPage>(1, "Bookshelf"), "Bookshelf");
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void ReportingAnotherUsersPostNeedsAReasonAndIsAccepted()
        {
            try
            {
                OpenBoard();
                // An ad from another user, opened from tab 0, which offers "Report".
                var ad = Open<AdPreviewPage>(0, "Baby stroller");
                Press(ad, "Report");
                Assert.True(_app.Device.WaitFor(() => Ui.FindAll<ReportReasonPopup>(ad).Any(), Wait));

                // "Other" needs a description.
                _app.Device.Run(() => Tap(Ui.FindAll<RadioCheckbox>(Ui.FindAll<ReportReasonPopup>(ad).Single()).Last()));
                // Submitting without the needed description is refused with a toast, and the popup
                // stays open.
                _app.Device.Run(() => Ui.FindAll<Button>(Ui.FindAll<ReportReasonPopup>(ad).Single()).Single().SendClicked());
                Assert.True(_app.Device.WaitFor(() => Ui.Toast(ad) == "Select a reason for reporting", Wait));

                _app.Device.Run(() =>
                {
                    var popup = Ui.FindAll<ReportReasonPopup>(ad).Single();
                    // The first reason needs nothing more, so submitting it is accepted.
                    Tap(Ui.FindAll<RadioCheckbox>(popup).First());
                    Ui.FindAll<Button>(popup).Single().SendClicked();
                });
                // The confirmation appears in an information popup, so the popup's labels are read
                // instead of the page's.
                Assert.True(_app.Device.WaitFor(() => PopupTexts(ad).Contains("Your report is under review."), Wait));
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Removes the post shown by detail from the board with the first reason, then publishes it again.
        /// </summary>
        private void UnpublishAndRepublish(Page detail, string title)
        {
            Press(detail, "Unpublish");
            // Waits for the reason popup, then clicks its single button.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<RemoveReasonPopup>(detail).Any(), Wait));
            _app.Device.Run(() => Ui.FindAll<Button>(Ui.FindAll<RemoveReasonPopup>(detail).Single()).Single().SendClicked());
            // An unpublished post leaves tab 0 but stays in tab 1, which then shows the archive
            // list type.
            Assert.True(_app.Device.WaitFor(() => !Titles(0).Contains(title) && Titles(1).Contains(title) && Board(1).ListType == BoardListType.ArchivePost, Wait));

            // The same detail page offers "Publish again", which puts the post back in tab 0.
            Press(detail, "Publish again");
            Assert.True(_app.Device.WaitFor(() => Titles(0).Contains(title), Wait));
        }

        /// <summary>
        /// Taps the page's button of that text once it shows.
        /// </summary>
        private void Press(Page page, string text)
        {
            // The button is searched for again on every call, and only a visible one with that
            // exact text counts. Two visible buttons with the same text make SingleOrDefault
            // throw.
            Func<IconableButton> button = () => Ui.FindAll<IconableButton>(page).SingleOrDefault(x => x.Text == text && x.IsVisible);
            // The button text is the assert message, so a timeout shows which button never
            // appeared.
            Assert.True(_app.Device.WaitFor(() => button() != null, Wait), text);
            _app.Device.Run(() => button().Command.Execute(null));
        }

        private void OpenBoard(bool onboardingShown = true)
        {
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
            (onboardingShown ? CacheHelper.SetAsync(CacheKeys.IsOnboardingShowed, true) : CacheHelper.RemoveAsync<bool>(CacheKeys.IsOnboardingShowed)).Wait();
            // Unlike the ride tests, this does not wait for SiteBoardPage, because the onboarding
            // pages may open first.
            Assert.True(_app.Device.Run(() => NavigationManager.NavigateToMyBoard()).Wait(Wait));
        }

        /// <summary>
        /// My board, where the board opens.
        /// </summary>
        private SiteBoardPageViewModel MyBoard()
        {
            // Waits until the current page is a SiteBoardPage bound to a view model whose
            // IsMyBoard is true.
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage is SiteBoardPage { BindingContext: SiteBoardPageViewModel { IsMyBoard: true } }, Wait));
            return (SiteBoardPageViewModel)_app.Device.Run(() => _app.Device.CurrentPage.BindingContext);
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
        /// Taps the post in the tab's list and gives its detail page.
        /// </summary>
        private T Open<T>(int tab, string title) where T : Page
        {
            // Waits for the title, so IndexOf below finds a row. With duplicate titles, the first
            // row is tapped.
            Assert.True(_app.Device.WaitFor(() => Titles(tab).Contains(title), Wait));
            _app.Device.Run(() =>
            {
                Tabs().CurrentPage = Tabs().Children[tab];
                var list = Ui.FindAll<CustomListView>(((NavigationPage)Tabs().Children[tab]).RootPage).Single();
                list.NotifyRowTapped(Array.IndexOf(Titles(tab), title), null);
            });
            // Gives back the first page of type T that the tap opens.
            return _app.WaitForPage<T>();
        }

        private void NewPost(BoardPostType type)
        {
            // Posts are started from tab 0, whose list page owns the post-type sheet.
            _app.Device.Run(() => Tabs().CurrentPage = Tabs().Children[0]);
            var board = _app.WaitForPage<SiteBoardPage>();
            _app.Device.Run(() => Board(0).NewPostCommand.Execute(null));
            // The sheet item to tap is the one bound to a PostTypeDto of that type.
            TapSheetItem(board, x => x is PostTypeDto dto && dto.Id == type);
        }

        private void TapSheetItem(Page page, Func<object, bool> item)
        {
            // Waits for a view whose binding context matches the predicate and that has a gesture
            // recognizer, so item labels without their own recognizer are skipped.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<View>(page).Any(x => item(x.BindingContext) && x.GestureRecognizers.Any()), Wait));
            _app.Device.Run(() =>
            {
                // Fires the item's last recognizer. The cast throws if it is not a
                // TapGestureRecognizer.
                var view = Ui.FindAll<View>(page).First(x => item(x.BindingContext) && x.GestureRecognizers.Any());
                ((TapGestureRecognizer)view.GestureRecognizers.Last()).SendTapped(view);
            });
        }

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

        /// <summary>
        /// A RadioCheckbox reacts to the first recognizer on its MainLayout.
        /// </summary>
        private static void Tap(RadioCheckbox option) => ((TapGestureRecognizer)option.MainLayout.GestureRecognizers[0]).SendTapped(option.MainLayout);

        /// <summary>
        /// Collects the labels of every information popup under the page, in tree order.
        /// </summary>
        private string[] PopupTexts(Page page) => _app.Device.Run(() => Ui.FindAll<InformationPopupTemplate>(page).SelectMany(Ui.FindAll<Label>).Select(x => x.Text).ToArray());

        /// <summary>
        /// Closes the board (and any onboarding) as the back button would.
        /// </summary>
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
