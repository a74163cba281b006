/*
 * Exercises the requests tab end to end as the signed-in resident. OpenRequests signs in, switches
 * to the TicketPage tab and waits for grouped items. The other helpers act on that page's single
 * list, its toolbar item, the form's pickers and the buttons. Items are read from the list's
 * ItemsSource as groups of TicketDto keyed by a dd.MM.yyyy day, and the detail and message pages
 * are opened from them. Buttons run their Command with their CommandParameter, and pickers are set
 * the way their dialog would set them. Text the tests create gets a random suffix so it can be
 * found again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Modules;
using Ixrolia.Modules.Ticket;
using Ixrolia.Modules.Ticket.Models;
using Ixrolia.Utility;
using MvvmHelpers;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The requests tab: the user's requests, a new request, its detail and messages.
    /// </summary>
    [Collection("App")]
    public sealed class TicketTests
    {
        private readonly AppFixture _app;

        public TicketTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheTabListsOpenAndCompletedRequestsGroupedByDay()
        {
            var page = OpenRequests();

            var groups = Groups(page);
            // The first page of the list holds twenty requests. The paging test expects more than
            // that after loading more.
            Assert.Equal(20, groups.Sum(g => g.Count));
            // Requests are grouped under their day, and this day's two titles must appear in this
            // order.
            Assert.Contains(groups, g => g.Key == "23.03.2026" && g.Select(t => t.Title).SequenceEqual(new[] { "Hallway light is out", "Water leak under the kitchen sink" }));
            // This title must not be listed in the open tab.
            Assert.DoesNotContain(groups.SelectMany(g => g), t => t.Title == "Gate camera is off");
            Assert.False(_app.Device.Run(() => Ui.FindAll<NotificationBanner>(page).Single().IsVisible));

            // The right segment shows completed requests. Each is printed as its day key and
            // title, in the order listed.
            _app.Device.Run(() => Ui.FindAll<SegmentedControl>(page).Single().RightCommand.Execute(null));
            Assert.True(_app.Device.WaitFor(() => Groups(page).Count == 2, TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { "10.02.2026: Dues payment date", "03.02.2026: Loud music at night" },
                Groups(page).SelectMany(g => g.Select(t => g.Key + ": " + t.Title)));
        }

        [Fact]
        public void PagingLoadsTheNextRequests()
        {
            var page = OpenRequests();

            // Loading more appends the next requests. The last item of the last group must then be
            // the last request of the next page.
            _app.Device.Run(() => List(page).LoadMoreCommand.Execute(null));
            Assert.True(_app.Device.WaitFor(() => Groups(page).Sum(g => g.Count) > 20, TimeSpan.FromSeconds(10)));
            Assert.Equal("Water pressure is low", Groups(page).Last().Last().Title);
        }

        [Fact]
        public void ANewRequestWithAnEmptyTitleGetsTheAppsCheck()
        {
            var form = OpenForm(OpenRequests());

            Click(form, "Save");
            var title = _app.Device.Run(() => Ui.FindAll<IconableEntry>(form).Single());
            // The title entry is the form's only IconableEntry. It reports the failed check
            // through IsValid and ErrorMessage.
            Assert.True(_app.Device.WaitFor(() => !title.IsValid && !string.IsNullOrEmpty(title.ErrorMessage), TimeSpan.FromSeconds(5)));
            // The form must stay on top, proving that Save did not navigate away.
            Assert.Same(form, _app.WaitForPage<TicketCreatePage>());
        }

        [Fact]
        public void AFilledRequestIsListedAndItsDetailShowsTheFieldsSent()
        {
            var page = OpenRequests();
            var form = OpenForm(page);
            // A six-character random suffix keeps the title unique across runs, so OpenDetail's
            // Single finds exactly one match.
            var title = "Lift stops between floors " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Pick waits for each list to contain its value before choosing, so a list that fills
            // after an earlier choice is also handled.
            foreach (var (field, value) in new[] { ("Request type", "Fault"), ("Topic", "Plumbing"), ("Sub-topic", "Leak"),
                ("Detail", "Kitchen"), ("Department", "Technical"), ("Section", "Garden") })
                Pick(form, field, value);
            _app.Device.Run(() =>
            {
                // The form must have exactly one Entry for the title and one Editor for the
                // description.
                Ui.FindAll<Entry>(form).Single().Text = title;
                Ui.FindAll<Editor>(form).Single().Text = "It stopped twice today.";
            });
            Click(form, "Save");

            // Save returns to the same TicketPage instance. A refresh is needed before the new
            // request shows, first in the first group.
            Assert.Same(page, _app.WaitForPage<TicketPage>());
            _app.Device.Run(() => List(page).RefreshCommand.Execute(null));
            Assert.True(_app.Device.WaitFor(() => Groups(page).First().First().Title == title, TimeSpan.FromSeconds(10)));
            // A new request is grouped under today's date in the same dd.MM.yyyy form as the keys.
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), Groups(page).First().Key);

            var detail = OpenDetail(page, title);
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains(title), TimeSpan.FromSeconds(10)));
            var texts = Texts(detail);
            // The detail must show every value that was picked and the description that was sent.
            foreach (var shown in new[] { "A-1", "Fault", "Plumbing", "Leak", "Kitchen", "Technical", "Garden", "It stopped twice today." })
                Assert.Contains(shown, texts);
        }

        [Fact]
        public void AMessageSentShowsInItsThreadAndStaysAfterReopening()
        {
            var detail = OpenDetail(OpenRequests(), "Water leak under the kitchen sink");
            var thread = OpenThread(detail);
            // The thread must already show the seeded reply before a message is sent.
            Assert.True(_app.Device.WaitFor(() => Texts(thread).Contains("A technician will visit tomorrow morning."), TimeSpan.FromSeconds(10)));

            var message = "Thank you, I am home after 9. " + Guid.NewGuid().ToString("N").Substring(0, 6);
            _app.Device.Run(() =>
            {
                thread.FindByName<Entry>("messageEntry").Text = message;
                // SendClicked acts as a tap on the send button.
                thread.FindByName<Button>("sendButton").SendClicked();
            });
            Assert.True(_app.Device.WaitFor(() => Texts(thread).Contains(message), TimeSpan.FromSeconds(10)));
            Assert.Contains("Deniz Yılmaz", Texts(thread));
            // The entry is cleared after sending.
            Assert.Equal("", _app.Device.Run(() => thread.FindByName<Entry>("messageEntry").Text));

            // Going back returns to the same detail page. Opening the thread again loads it anew,
            // so the message must have been stored.
            _app.Device.Run(() => NavigationManager.GoBack());
            Assert.Same(detail, _app.WaitForPage<TicketDetailPage>());
            var reopened = OpenThread(detail);
            Assert.True(_app.Device.WaitFor(() => Texts(reopened).Contains(message), TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void OnlyAPendingRequestCanBeCancelledAndThenItIsGone()
        {
            var page = OpenRequests();
            var handled = OpenDetail(page, "Hallway light is out");
            Assert.True(_app.Device.WaitFor(() => Texts(handled).Contains("Hallway light is out"), TimeSpan.FromSeconds(10)));
            // A request that is already being handled shows no Cancel button.
            Assert.False(_app.Device.Run(() => Button(handled, "Cancel").IsVisible));
            _app.Device.Run(() => NavigationManager.GoBack());
            _app.WaitForPage<TicketPage>();

            var pending = OpenDetail(page, "Heating is weak in the bedroom");
            // A pending request shows Cancel, which must then be confirmed with Yes.
            Assert.True(_app.Device.WaitFor(() => Button(pending, "Cancel").IsVisible, TimeSpan.FromSeconds(10)));
            Click(pending, "Cancel");
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<IconableButton>(pending).Any(b => b.Text == "Yes"), TimeSpan.FromSeconds(5)));
            Click(pending, "Yes");

            Assert.Same(page, _app.WaitForPage<TicketPage>());
            _app.Device.Run(() => List(page).RefreshCommand.Execute(null));
            // After a refresh, the cancelled request must no longer be listed.
            Assert.True(_app.Device.WaitFor(() => Groups(page).SelectMany(g => g).All(t => t.Title != "Heating is weak in the bedroom"), TimeSpan.FromSeconds(10)));
        }

        private TicketPage OpenRequests()
        {
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
            _app.Device.Run(() => NavigationManager.NavigateToTabItem(typeof(TicketPage)));
            var page = _app.WaitForPage<TicketPage>();
            // Groups is null until the list exists, and a null compared with > 0 is false, so the
            // wait keeps polling.
            Assert.True(_app.Device.WaitFor(() => Groups(page)?.Count > 0, TimeSpan.FromSeconds(10)));
            return page;
        }

        private TicketCreatePage OpenForm(TicketPage page)
        {
            // The page's single toolbar item opens the form. The form counts as ready once the
            // request type picker has its items.
            _app.Device.Run(() => page.ToolbarItems.Single().Command.Execute(null));
            var form = _app.WaitForPage<TicketCreatePage>();
            Assert.True(_app.Device.WaitFor(() => Picker(form, "Request type").ItemsSource != null, TimeSpan.FromSeconds(10)));
            return form;
        }

        private TicketDetailPage OpenDetail(TicketPage page, string title)
        {
            // Single throws if the title is missing or listed more than once.
            _app.Device.Run(() => List(page).TappedCommand.Execute(Groups(page).SelectMany(g => g).Single(t => t.Title == title)));
            return _app.WaitForPage<TicketDetailPage>();
        }

        private TicketMessagesPage OpenThread(TicketDetailPage detail)
        {
            Click(detail, "Message the management");
            return _app.WaitForPage<TicketMessagesPage>();
        }

        /// <summary>
        /// Chooses the item in a picker's list as its dialog does, once the list is there.
        /// </summary>
        private void Pick(Page form, string field, string value)
        {
            // The field name is the failure message, so a timeout names the picker whose list
            // lacked the value.
            Assert.True(_app.Device.WaitFor(() => Picker(form, field).ItemsSource?.Cast<KeyValueDto>().Any(x => x.Value == value) == true, TimeSpan.FromSeconds(10)), field);
            _app.Device.Run(() =>
            {
                var picker = Picker(form, field);
                // Selecting the item and then closing the dialog, in that order, does what a
                // user's choice in the dialog does.
                picker.OnItemSelected(picker.ItemsSource.Cast<KeyValueDto>().First(x => x.Value == value));
                picker.OnDialogClosed();
            });
        }

        /// <summary>
        /// Trailing spaces and asterisks are trimmed from placeholders, so a required field's
        /// marked placeholder still matches its plain name.
        /// </summary>
        private static IconablePicker Picker(Page form, string field) => Ui.FindAll<IconablePicker>(form).Single(p => p.PlaceHolderText.TrimEnd(' ', '*') == field);

        /// <summary>
        /// When several buttons share a text, the first one found is used.
        /// </summary>
        private static IconableButton Button(Page page, string text) => Ui.FindAll<IconableButton>(page).First(b => b.Text == text);

        private void Click(Page page, string text) => _app.Device.Run(() =>
        {
            var button = Button(page, text);
            // Running the command directly needs no rendered button, and it passes the button's
            // own parameter.
            button.Command.Execute(button.CommandParameter);
        });

        private static CustomListView List(TicketPage page) => Ui.FindAll<CustomListView>(page).Single();

        private List<Grouping<string, TicketDto>> Groups(TicketPage page)
            => _app.Device.Run(() => (Ui.FindAll<CustomListView>(page).SingleOrDefault()?.ItemsSource as IEnumerable<Grouping<string, TicketDto>>)?.ToList());

        /// <summary>
        /// Only plain Text is read, so labels built from spans give null here.
        /// </summary>
        private List<string> Texts(Page page) => _app.Device.Run(() => Ui.FindAll<Label>(page).Select(l => l.Text).ToList());
    }
}
