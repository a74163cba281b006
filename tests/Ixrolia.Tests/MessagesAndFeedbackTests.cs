/*
 * Drives chats, blocking and feedback between the two seeded users on one shared app, signing one
 * out and the other in within a single test. A chat is opened from a post's page while its owner's
 * counterpart is signed in, and its channel id is then fetched directly from the app's board
 * message service, so the other user can open the same chat by id. Waits go through Until, which
 * fails the test if the condition is not met within thirty seconds. Feedback is checked on the
 * server through the control endpoint, comparing the count of stored entries before and after a
 * send.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.CustomControls.Popup.InformationPopupTemplates;
using Ixrolia.Globalization;
using Ixrolia.IOC;
using Ixrolia.Modules;
using Ixrolia.Modules.Ad;
using Ixrolia.Modules.BoardMessage;
using Ixrolia.Modules.BoardMessage.Models;
using Ixrolia.Modules.Feedback;
using Ixrolia.Modules.Help;
using Ixrolia.Styles.Utility;
using Ixrolia.Utility;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// Chats between neighbours about a post, blocking, and feedback to the app team.
    /// </summary>
    [Collection("App")]
    public sealed class MessagesAndFeedbackTests
    {
        /// <summary>
        /// The one timeout that Until uses for every wait.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        private const string Resident = "resident@demo.test", Neighbour = "neighbour@demo.test";
        // Ayşe Kaya's (the neighbour's) ad and help request on the board of Demo Residence.
        private const string Stroller = "b0a1d7e2-0001-4c1a-9f00-000000000001", Ladder = "b0a1d7e2-0002-4c1a-9f00-000000000002";
        private readonly AppFixture _app;

        public MessagesAndFeedbackTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void MessagingAPostsOwnerOpensAChatWhoseMessageBothUsersSee()
        {
            SignIn(Resident);
            var ad = Open<AdPreviewPage>(() => new AdPreviewPage(Stroller));
            // The send-message command is run only once the view model knows the ad to be another
            // user's active ad.
            Until(() => ((AdPreviewPageViewModel)ad.BindingContext).IsAnotherPersonsActiveAd);
            _app.Device.Run(() => ((AdPreviewPageViewModel)ad.BindingContext).SendMessageCommand.Execute(null));
            var chat = _app.WaitForPage<BoardMessagePage>();
            Send(chat, "Is it still for sale?");
            // The sender sees exactly one message, marked as their own.
            Until(() => Texts(chat).SequenceEqual(new[] { "me: Is it still for sale?" }));

            // The channel id is fetched while the resident is still signed in, so the neighbour
            // can open the same chat by id.
            var channel = ChannelOf(Stroller, ChannelType.Ad);
            SignIn(Neighbour);
            chat = Open<BoardMessagePage>(() => new BoardMessagePage(channel));
            // For the neighbour the message has no "me: " prefix, and the chat's title is the
            // other user's name.
            Until(() => Texts(chat).SequenceEqual(new[] { "Is it still for sale?" }) && chat.Title == "Deniz Yılmaz");
        }

        [Fact]
        public void BlockingAUserStopsTheirMessagesAndListsThemUntilUnblocked()
        {
            SignIn(Resident);
            var help = Open<HelpDetailPage>(() => new HelpDetailPage(Ladder));
            Until(() => ((HelpDetailPageViewModel)help.BindingContext).IsAnotherPersonsActiveHelp);
            _app.Device.Run(() => ((HelpDetailPageViewModel)help.BindingContext).SendMessageCommand.Execute(null));
            var chat = _app.WaitForPage<BoardMessagePage>();
            Until(() => chat.Title == "Ayşe Kaya");
            // The chat's only toolbar item starts blocking the other user.
            _app.Device.Run(() => chat.ToolbarItems.Single().Command.Execute(null));
            Confirm(chat, "Ban");
            // After the block is confirmed, the app returns to the help request.
            Until(() => _app.Device.CurrentPage is HelpDetailPage);
            Assert.Equal(new[] { "Ayşe Kaya" }, BlockedNames(Open<BlockedUsersPage>(() => new BlockedUsersPage())));

            var channel = ChannelOf(Ladder, ChannelType.Help);
            SignIn(Neighbour);
            chat = Open<BoardMessagePage>(() => new BoardMessagePage(channel));
            Send(chat, "I have a ladder");
            // The blocked side's send is refused with a toast, and no message is added.
            Until(() => Ui.Toast(chat) == "Messages can't be sent in this chat: one of you has blocked the other.");
            Assert.Empty(Texts(chat));

            SignIn(Resident);
            var blocked = Open<BlockedUsersPage>(() => new BlockedUsersPage());
            // Called only to wait until the list has loaded before unblocking.
            BlockedNames(blocked);
            _app.Device.Run(() => ((BlockedUsersPageViewModel)blocked.BindingContext).ShowUnblockUserCommand.Execute(((BlockedUsersPageViewModel)blocked.BindingContext).BlockedUsers.Single()));
            Confirm(blocked, "Unban");
            // An empty list shows the unblock has taken effect; the next send then goes through.
            Until(() => ((BlockedUsersPageViewModel)blocked.BindingContext).BlockedUsers.Count == 0);

            chat = Open<BoardMessagePage>(() => new BoardMessagePage(channel));
            Send(chat, "Thanks anyway");
            Until(() => Texts(chat).Contains("me: Thanks anyway"));
        }

        [Fact]
        public void FeedbackWithAnEmptyDescriptionGetsTheAppsCheckAndACompleteOneIsStoredWithItsPhoto()
        {
            Directory.CreateDirectory(Path.Combine(_app.DeviceDirectory, "Pictures"));
            // The photo's size, 4321 bytes, is what ties the stored feedback to this file at the
            // end.
            File.WriteAllBytes(Path.Combine(_app.DeviceDirectory, "Pictures", "feedback.jpg"), new byte[4321]);
            SignIn(Neighbour);
            var page = Open<FeedbackPage>(() => new FeedbackPage());
            var viewModel = (FeedbackPageViewModel)page.BindingContext;
            // The count before sending tells both whether the empty send stored nothing and where
            // the new entry lands.
            var stored = Feedbacks().GetArrayLength();

            _app.Device.Run(() => viewModel.SendFeedbackCommand.Execute(null));
            // The editor's error must equal the app's own localized text for an empty description.
            Until(() => Ui.FindAll<IconableEditor>(page).Single().ErrorMessage == Text("DescriptionFieldCanNotBeEmpty"));
            Assert.Equal(stored, Feedbacks().GetArrayLength());

            _app.Device.Run(() => Ui.FindAll<Editor>(page).Single().Text = "The chat needs read receipts.");
            _app.Device.Run(() => Ui.FindAll<GalleryControl>(page).Single().TakePhotoCommand.Execute(null));
            // The photo command offers two tappable choices bound to DialogSource; the test taps
            // the last of them.
            Until(() => Ui.FindAll<View>(page).Count(x => x.BindingContext is DialogSource && x.GestureRecognizers.Any()) == 2);
            _app.Device.Run(() =>
            {
                var gallery = Ui.FindAll<View>(page).Where(x => x.BindingContext is DialogSource && x.GestureRecognizers.Any()).Last();
                ((TapGestureRecognizer)gallery.GestureRecognizers.Last()).SendTapped(gallery);
            });
            // Sending waits until the picked photo has been added to the feedback.
            Until(() => viewModel.CurrentFeedback.Images.Any());
            _app.Device.Run(() => viewModel.SendFeedbackCommand.Execute(null));

            Until(() => Feedbacks().GetArrayLength() == stored + 1);
            // The new entry is expected at the end, at the index equal to the earlier count.
            var feedback = Feedbacks()[stored];
            Assert.Equal("The chat needs read receipts.", feedback.GetProperty("description").GetString());
            Assert.Equal(Neighbour, feedback.GetProperty("emailAddress").GetString());
            Assert.Contains(4321, feedback.GetProperty("photoSizes").EnumerateArray().Select(x => x.GetInt32()));
        }

        private void SignIn(string email)
        {
            Ui.SignIn(_app, email, "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
        }

        private T Open<T>(Func<Page> create) where T : Page
        {
            _app.Device.Run(() => NavigationManager.NavigateTo(create()));
            return _app.WaitForPage<T>();
        }

        private void Until(Func<bool> condition) => Assert.True(_app.Device.WaitFor(condition, Wait));

        /// <summary>
        /// Resolves localized texts from the app's container, so the checks follow the app's
        /// language.
        /// </summary>
        private static string Text(string key) => AppContainer.Instance.Resolve<ILocalizationResourceManager>().GetString(key);

        /// <summary>
        /// The chat's messages, "me: " before mine.
        /// </summary>
        private string[] Texts(BoardMessagePage chat) => _app.Device.Run(() =>
        {
            var viewModel = (BoardMessagePageViewModel)chat.BindingContext;
            // Cast requires every message to be a TextMessage; the prefix marks messages authored
            // by the current user.
            return viewModel.Messages.Cast<TextMessage>().Select(x => (x.Author == viewModel.CurrentUser ? "me: " : "") + x.Text).ToArray();
        });

        /// <summary>
        /// Types the text in the chat's input and sends it, once the chat has loaded.
        /// </summary>
        private void Send(BoardMessagePage chat, string text)
        {
            // The chat can send only once its channel is set and loading has finished.
            Until(() => chat.BindingContext is BoardMessagePageViewModel { Channel: not null, IsDataLoading: false });
            _app.Device.Run(() =>
            {
                // The input entry and send button are searched for inside the chat control, not
                // the whole page.
                var input = Ui.FindAll<SfChat>(chat).Single();
                Ui.FindAll<Entry>(input).Single().Text = text;
                Ui.FindAll<Button>(input).Single().SendClicked();
            });
        }

        private void Confirm(Page page, string key)
        {
            // The lookup is a function so each poll searches again, since the confirmation popup
            // appears only after the action.
            Func<IconableButton> button = () => Ui.FindAll<InformationActionPopupTemplate>(page).SelectMany(Ui.FindAll<IconableButton>).FirstOrDefault(x => x.Text == Text(key));
            Until(() => button() != null);
            _app.Device.Run(() => button().Command.Execute(null));
        }

        private string[] BlockedNames(BlockedUsersPage page)
        {
            // Waits until at least one user is listed, so the names are never read from an
            // unloaded list.
            Until(() => ((BlockedUsersPageViewModel)page.BindingContext).BlockedUsers.Any());
            return _app.Device.Run(() => ((BlockedUsersPageViewModel)page.BindingContext).BlockedUsers.Select(x => x.User.Name).ToArray());
        }

        /// <summary>
        /// Creates or fetches the channel through the app's service and blocks on the result to
        /// return its id.
        /// </summary>
        private static string ChannelOf(string externalId, ChannelType type)
            => AppContainer.Instance.Resolve<IBoardMessageService>().CreateChannel(externalId, type).Result.Data.Id;

        private JsonElement Feedbacks() => JsonDocument.Parse(_app.Server.GetStringAsync(_app.ApiUrl + "/_control/feedbacks").Result).RootElement;
    }
}
