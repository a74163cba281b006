/*
 * Exercises the special offers tab, the campaign list, a campaign's detail and its application
 * form for the seeded resident. OpenTab signs in and switches to the tab, and OpenCampaigns goes
 * on from there to the campaign list. OpenForm reaches the registration form either through a
 * detail page's apply button or by navigating to it directly. Views are found with View, which
 * polls the element tree until a match appears. Taps are simulated by firing a view's tap
 * recognizers, and Tap is only called inside Device.Run. View model values are read through Read,
 * which runs on the device thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Modules;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The special offers tab: campaigns, a category, a campaign's detail and applying to it.
    /// </summary>
    [Collection("App")]
    public sealed class SpecialOffersTests
    {
        /// <summary>
        /// External ids of seeded campaigns, passed to the detail and register pages to open a
        /// campaign without going through the list.
        /// </summary>
        private const string GreenMarket = "c1a0f3e2-0001-4b6a-9d1e-5a7c2b3d4e01";
        private const string Lakeside = "c1a0f3e2-0002-4b6a-9d1e-5a7c2b3d4e02";
        private const string Carpet = "c1a0f3e2-0003-4b6a-9d1e-5a7c2b3d4e03";
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);
        private readonly AppFixture _app;

        public SpecialOffersTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheTabShowsTheCampaigns()
        {
            var page = OpenTab();

            // Titles picks the collection bound to the given view model list by reference, so each
            // section is read on its own.
            Assert.Equal(new[] { "Weekend stay at Lakeside Hotel", "Free carpet cleaning" }, Titles(page, x => x.Campaigns));
            Assert.Equal(new[] { "20% off at Green Market" }, Titles(page, x => x.CampaignsOfTheMonth));
            Assert.True(Read(() => Ui.FindAll<Label>(page).Any(x => x.Text == "You are a VelledorLife member: discover your privileges.")));
        }

        [Fact]
        public void ACategoryNarrowsTheList()
        {
            var list = OpenCampaigns();
            // The full list holds all three campaigns, and this order fixes the row index tapped
            // in ACampaignOpensItsDetail.
            Assert.Equal(new[] { "20% off at Green Market", "Weekend stay at Lakeside Hotel", "Free carpet cleaning" }, ListTitles(list));

            // The category chip is matched by its bound category's name and by sitting two levels
            // below a RepeaterView. The second test tells it apart from other elements bound to
            // the same category.
            var travel = View<View>(_app.Device.CurrentPage, x => (x.BindingContext as CampaignCategoryDto)?.Name == "Travel" && x.Parent?.Parent is RepeaterView);
            _app.Device.Run(() => Tap(travel));

            Assert.True(_app.Device.WaitFor(() => ListTitles(list).SequenceEqual(new[] { "Weekend stay at Lakeside Hotel" }), Timeout));
        }

        [Fact]
        public void ACampaignOpensItsDetail()
        {
            var list = OpenCampaigns();
            // Row 2 is the third campaign, the carpet cleaning one, per the order checked in
            // ACategoryNarrowsTheList.
            _app.Device.Run(() => list.NotifyRowTapped(2, null));

            var detail = _app.WaitForPage<CampaignDetailPage>();
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<Label>(detail).Any(x => x.Text == "Free carpet cleaning"), Timeout));
        }

        [Fact]
        public void ApplyingWithARequiredFieldEmptyGetsTheAppsCheck()
        {
            var form = OpenForm(Carpet);
            // The form comes back pre-filled by the server, including the apartment number.
            Assert.Equal("A-1", Read(() => Vm<CampaignRegisterPageViewModel>(form).Campaign.ApartmentNo));

            // Every field filled in by the server, but the privacy notice unticked.
            var button = Button(form);
            _app.Device.Run(() => Tap(button));
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(form) == "This field is required", Timeout));
            // Waits for the first toast to go away so that the next check can't be met by this
            // stale one.
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(form) == null, Timeout));

            var phone = Entry(form, x => x.InternalPhoneNumber);
            // Clears the inner Entry of the phone field; Register then ticks the notice and taps
            // again.
            _app.Device.Run(() => Ui.FindAll<Entry>(phone).First().Text = "");
            Register(form);
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(form) == "This field is required", Timeout));
            // The cleared field itself is marked invalid and the form stays on screen.
            Assert.False(Read(() => phone.IsValid));
            Assert.Same(form, _app.Device.CurrentPage);
        }

        [Fact]
        public void AFilledFormIsAcceptedAndTheCampaignThenShowsAsApplied()
        {
            var form = OpenForm(Lakeside);
            // The city is the one field the test fills in; the rest keep the server's pre-filled
            // values.
            Register(form, "Izmir");

            var detail = _app.WaitForPage<CampaignDetailPage>();
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(detail) == "Your application for Weekend stay at Lakeside Hotel has been received.", Timeout));
            // The detail page's only iconable button is its apply button, which hides once the
            // campaign has been applied for.
            var apply = View<IconableButton>(detail, x => true);
            Assert.True(_app.Device.WaitFor(() => !apply.IsVisible, Timeout));

            var list = OpenCampaigns();
            // The list's copy of the campaign is no longer applicable.
            Assert.False(Read(() => ((IEnumerable<CampaignDto>)list.ItemsSource).Single(x => x.ExternalId == Lakeside).IsApplicable));

            // Applying again is refused by the server.
            form = OpenForm(Lakeside, fromDetail: false);
            Register(form, "Izmir");
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(form) == "You have already applied for this campaign.", Timeout));
        }

        [Fact]
        public void ACampaignLinkOpensItsDetail()
        {
            // What DeepLinkNavigationManager does for the campaigns' index link and a campaign's link.
            OpenTab();
            // Switching to the tab it is already on must still land on the offers page.
            _app.Device.Run(() => NavigationManager.NavigateToTabItem(typeof(SpecialOffersPage)));
            _app.WaitForPage<SpecialOffersPage>();

            _app.Device.Run(() => NavigationManager.NavigateTo(new CampaignDetailPage(GreenMarket)));
            var detail = _app.WaitForPage<CampaignDetailPage>();
            // The campaign's code label appears once its detail has loaded.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<Label>(detail).Any(x => x.Text == "GREEN20"), Timeout));
        }

        private SpecialOffersPage OpenTab()
        {
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
            _app.Device.Run(() => NavigationManager.NavigateToTabItem(typeof(SpecialOffersPage)));
            var page = _app.WaitForPage<SpecialOffersPage>();
            // Concierges is set when the tab's data have loaded, so a non-null list marks the page
            // as ready.
            Assert.True(_app.Device.WaitFor(() => (page.BindingContext as SpecialOffersPageViewModel)?.Concierges != null, Timeout));
            return page;
        }

        private CustomListView OpenCampaigns()
        {
            var tab = OpenTab();
            // The privileges area is the stack that has a tap recognizer and holds a
            // CollectionView; tapping it opens the campaign list.
            var privileges = View<StackLayout>(tab, x => x.GestureRecognizers.Count > 0 && x.Children.OfType<CollectionView>().Any());
            _app.Device.Run(() => Tap(privileges));
            var page = _app.WaitForPage<CampaignsPage>();
            var list = View<CustomListView>(page, x => true);
            Assert.True(_app.Device.WaitFor(() => ListTitles(list).Count > 0, Timeout));
            return list;
        }

        private CampaignRegisterPage OpenForm(string campaign, bool fromDetail = true)
        {
            if (fromDetail)
            {
                OpenTab();
                _app.Device.Run(() => NavigationManager.NavigateTo(new CampaignDetailPage(campaign)));
                var detail = _app.WaitForPage<CampaignDetailPage>();
                // The apply button is only tapped once the campaign has loaded into the view
                // model.
                Assert.True(_app.Device.WaitFor(() => Vm<CampaignDetailPageViewModel>(detail).Campaign != null, Timeout));
                var apply = Button(detail);
                _app.Device.Run(() => Tap(apply));
            }
            else
                _app.Device.Run(() => NavigationManager.NavigateTo(new CampaignRegisterPage(campaign)));

            var form = _app.WaitForPage<CampaignRegisterPage>();
            // Waits until the form's campaign is set and its loading flag has dropped.
            Assert.True(_app.Device.WaitFor(() => Vm<CampaignRegisterPageViewModel>(form) is { Campaign: { }, IsDataLoading: false }, Timeout));
            return form;
        }

        /// <summary>
        /// Fills in the city when given, ticks the privacy notice and taps the register button.
        /// </summary>
        private void Register(CampaignRegisterPage form, string city = null)
        {
            var button = Button(form);
            if (city != null)
            {
                var entry = Entry(form, x => x.InternalCity);
                _app.Device.Run(() => Ui.FindAll<Entry>(entry).First().Text = city);
            }
            _app.Device.Run(() =>
            {
                // Ticks the privacy notice only when it isn't ticked yet, so a later submission
                // doesn't tap it again.
                if (!Vm<CampaignRegisterPageViewModel>(form).IsPrivacyPolicySelected)
                    Tap(Ui.FindAll<RadioCheckbox>(form).First().MainLayout);
                Tap(button);
            });
        }

        /// <summary>
        /// The part of the page's button that takes the tap.
        /// </summary>
        private RoundedRectangle Button(Page page) => View<RoundedRectangle>(View<IconableButton>(page, x => true), x => true);

        private IconableEntry Entry(CampaignRegisterPage form, Func<CampaignFormDto, object> field)
            => View<IconableEntry>(form, x => x.ValidatableObject == field(Vm<CampaignRegisterPageViewModel>(form).Campaign));

        private List<string> Titles(SpecialOffersPage page, Func<SpecialOffersPageViewModel, List<CampaignDto>> list) => Read(() =>
            ((IEnumerable<CampaignDto>)Ui.FindAll<CollectionView>(page).First(x => x.ItemsSource == list(Vm<SpecialOffersPageViewModel>(page))).ItemsSource)
                .Select(x => x.Title).ToList());

        private List<string> ListTitles(CustomListView list) => Read(() => ((IEnumerable<CampaignDto>)list.ItemsSource).Select(x => x.Title).ToList());

        private T View<T>(Element root, Func<T, bool> match) where T : Element
        {
            T found = null;
            // The lambda stores each match in found, so the value seen when WaitFor succeeds is
            // the one returned. The message names the type that never appeared.
            Assert.True(_app.Device.WaitFor(() => (found = Ui.FindAll<T>(root).FirstOrDefault(match)) != null, Timeout), "no " + typeof(T).Name);
            return found;
        }

        /// <summary>
        /// Runs the read on the device thread and hands back its value.
        /// </summary>
        private T Read<T>(Func<T> read) => _app.Device.Run(read);

        private static T Vm<T>(Page page) => (T)page.BindingContext;

        private static void Tap(View view)
        {
            // Iterates over a copied list, so a handler that changes the view's recognizers
            // doesn't break the loop. Every tap recognizer fires, not just the first.
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(view);
        }
    }
}
