/*
 * Drives the app's parcel and visitor screens through the shared app fixture and asserts on the
 * texts its pages and list rows show after each step. Every test starts with Open, which signs in,
 * pushes a freshly built page onto the main tabbed page and waits until it is shown. The register,
 * edit and delete tests chain OpenCreatePage, Register and TapRow, so a uniquely named parcel goes
 * from the create form back to the outgoing list and on into its detail. All reads and writes of
 * UI elements go through _app.Device.Run or WaitFor, and most assertions poll for up to Wait
 * because lists and details fill in after their page appears. Rows takes only the first label of
 * each list cell, so row comparisons depend on that label being the person's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.CustomControls.Popup.InformationPopupTemplates;
using Ixrolia.Modules;
using Ixrolia.Modules.Shipment;
using Ixrolia.Modules.Visitor;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// Parcels (incoming, outgoing, registering, viewing, editing and deleting a sent parcel) and
    /// the visitor list, against the ApiServer's seed.parcels.json.
    /// </summary>
    [Collection("App")]
    public sealed class ParcelsAndVisitorsTests
    {
        /// <summary>
        /// The resident account whose seeded parcels and visitors the assertions expect; every test
        /// signs in as it through Open.
        /// </summary>
        private const string Email = "resident@demo.test";
        private const string Password = "Demo1234!";
        /// <summary>
        /// Upper limit for each WaitFor poll; a single immediate read could still see a page whose
        /// list or detail has not loaded yet.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Fixture shared by the "App" xUnit collection, so these tests reuse one app and do not
        /// run in parallel with the collection's other tests; each test signs in and opens its own
        /// page instead of relying on what an earlier test left behind.
        /// </summary>
        private readonly AppFixture _app;

        public ParcelsAndVisitorsTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void IncomingAndOutgoingParcelsAreListedAndOnlyOutgoingOffersAdd()
        {
            // The parameterless ShipmentsPage shows the incoming list; the outgoing list is opened
            // elsewhere with ShipmentsPage(true).
            var page = Open<ShipmentsPage>(() => new ShipmentsPage());
            // The second argument is the failure message: the rows as read after the wait, so a
            // mismatch reports what the list actually held.
            Assert.True(_app.Device.WaitFor(() => Rows(page).SequenceEqual(new[] { "Ece Yılmaz", "Deniz Yılmaz" }), Wait), string.Join(",", _app.Device.Run(() => Rows(page))));
            // The incoming list has no toolbar item, so nothing can be added from it.
            Assert.Equal(0, _app.Device.Run(() => page.ToolbarItems.Count));

            // The "Outgoing" label need not carry the tap recognizer itself; Tap climbs its
            // parents to the first view that has one.
            _app.Device.Run(() => Tap(Ui.FindAll<Label>(page).First(x => x.Text == "Outgoing")));
            // Contains rather than an exact sequence, because parcels that other tests register on
            // the same server also show up in the outgoing list.
            Assert.True(_app.Device.WaitFor(() => Rows(page).Contains("Ayşe Demir") && Rows(page).Contains("Mert Kaya"), Wait));
            Assert.Equal("Add", _app.Device.Run(() => page.ToolbarItems.Single().Text));
        }

        [Fact]
        public void AParcelOpensItsDetail()
        {
            var list = Open<ShipmentsPage>(() => new ShipmentsPage());
            // TapRow waits for the row, raises its tap through the list and returns once the given
            // detail page type is shown.
            var incoming = TapRow<IncomingShipmentDetailPage>(list, "Deniz Yılmaz");
            Assert.True(_app.Device.WaitFor(() => Texts(incoming).Contains("Book Depot"), Wait));
            Assert.Contains("Swift Cargo", _app.Device.Run(() => Texts(incoming)));
            Assert.Contains("Deniz Yılmaz", _app.Device.Run(() => Texts(incoming)));

            // A sent parcel can no longer be deleted or changed: its detail has no buttons for it.
            list = Open<ShipmentsPage>(() => new ShipmentsPage(true));
            var outgoing = TapRow<OutgoingShipmentDetailPage>(list, "Ayşe Demir");
            Assert.True(_app.Device.WaitFor(() => Texts(outgoing).Contains("MP123456789"), Wait));
            // The edit and delete tests wait for this flag to turn true on a freshly registered
            // parcel before clicking Update or Delete, so false here is what shows those buttons
            // are absent.
            Assert.False(_app.Device.Run(() => ((OutgoingShipmentDetailViewModel)outgoing.BindingContext).HasStatusSend));
        }

        [Fact]
        public void RegisteringWithoutACompanyGetsTheChecksAndACompleteOneIsListed()
        {
            // The six-hex-digit suffix, e.g. "Recipient 3f9a1c", keeps the name unique across runs
            // on the same server, so the row found later can only be this test's parcel.
            var name = "Recipient " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var create = OpenCreatePage();
            // Fill sets name, phone and address but leaves the company picker empty, so Save has
            // to fail its check.
            Fill(create, name);
            Click(create, "Save");
            // The company picker is the second IconablePicker on the form; Register picks from the
            // same index.
            Assert.Equal("Choose a shipping company", _app.Device.Run(() => Ui.FindAll<IconablePicker>(create).ElementAt(1).ErrorMessage));
            // Still on the create page: the failed check kept the app from navigating away.
            Assert.Same(create, _app.Device.CurrentPage);

            // Register fills the same fields again, so it does not matter whether the failed save
            // kept or cleared them.
            var list = Register(create, name);
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(list) == "Post created", Wait));
        }

        [Fact]
        public void EditingAParcelChangesItsDetail()
        {
            var name = "Recipient " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Registers a new parcel and opens its detail from the outgoing list Register returns.
            var detail = TapRow<OutgoingShipmentDetailPage>(Register(OpenCreatePage(), name), name);
            Assert.True(_app.Device.WaitFor(() => ((OutgoingShipmentDetailViewModel)detail.BindingContext).HasStatusSend, Wait));

            Click(detail, "Update");
            var update = _app.WaitForPage<OutgoingShipmentUpdatePage>();
            // The edit targets the entry whose text equals the current name, so the test must wait
            // until the update form has loaded the parcel.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<Entry>(update).Any(x => x.Text == name), Wait));
            _app.Device.Run(() => Ui.FindAll<Entry>(update).First(x => x.Text == name).Text = name + " Jr.");
            Click(update, "Update");

            // After Update the app shows the shipments list again; the renamed row is looked up
            // there and opened once more.
            detail = TapRow<OutgoingShipmentDetailPage>(_app.WaitForPage<ShipmentsPage>(), name + " Jr.");
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains(name + " Jr."), Wait));
        }

        [Fact]
        public void DeletingAParcelRemovesIt()
        {
            var name = "Recipient " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var detail = TapRow<OutgoingShipmentDetailPage>(Register(OpenCreatePage(), name), name);
            Assert.True(_app.Device.WaitFor(() => ((OutgoingShipmentDetailViewModel)detail.BindingContext).HasStatusSend, Wait));

            Click(detail, "Delete");
            // Delete asks for confirmation in an InformationActionPopupTemplate within the detail
            // page; the Delete button executed next is the popup's, not the page's.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<InformationActionPopupTemplate>(detail).Any(), Wait));
            _app.Device.Run(() => Ui.FindAll<IconableButton>(Ui.FindAll<InformationActionPopupTemplate>(detail).First()).First(x => x.Text == "Delete").Command.Execute(null));

            // A seeded parcel appearing shows the list has loaded; without that wait
            // DoesNotContain could pass on a list that is still empty.
            var list = _app.WaitForPage<ShipmentsPage>();
            Assert.True(_app.Device.WaitFor(() => Rows(list).Contains("Mert Kaya"), Wait));
            Assert.DoesNotContain(name, _app.Device.Run(() => Rows(list)));
        }

        [Fact]
        public void TheVisitorListShowsTheUsersVisitorsWithTheDateTheirStatusIsAbout()
        {
            var page = Open<VisitorPage>(() => new VisitorPage());
            // Exact order, so this also checks the order the visitor list uses.
            Assert.True(_app.Device.WaitFor(() => Rows(page).SequenceEqual(new[] { "Elif Şahin", "Can Öztürk" }), Wait));

            var texts = _app.Device.Run(() => Texts(page));
            // Each row shows the date that belongs to its status, one expected date and one
            // check-out date.
            Assert.Contains("Expected date: 06.12.2026 15:00", texts);
            Assert.Contains("Check-out date: 01.12.2026 22:40", texts);
            Assert.Contains("Expected", texts);
        }

        /// <summary>
        /// Signs in and pushes the page on the shown tab. Until the Home tab joins, the main page
        /// has no tab to push on, so a bare one stands in for it.
        /// </summary>
        private T Open<T>(Func<Page> page) where T : Page
        {
            // Ui.SignIn does the sign-in; the wait for MainTabbedPage uses a 30-second limit
            // rather than Wait.
            Ui.SignIn(_app, Email, Password);
            Assert.True(_app.Device.WaitFor(() => Application.Current.MainPage is MainTabbedPage, TimeSpan.FromSeconds(30)));
            _app.Device.Run(() =>
            {
                var main = (MainTabbedPage)Application.Current.MainPage;
                // A tab is only added when there are none, so a later call on the same main page
                // reuses the existing tab.
                if (main.Children.Count == 0)
                    main.Children.Add(new CustomNavigationPage(new ContentPage()));
                // The factory is invoked inside Run, so the page is created in the same device
                // call that navigates to it.
                NavigationManager.NavigateTo(page());
            });
            return _app.WaitForPage<T>();
        }

        private OutgoingShipmentCreatePage OpenCreatePage()
        {
            // The outgoing list is the one whose toolbar carries the Add item.
            var list = Open<ShipmentsPage>(() => new ShipmentsPage(true));
            Assert.True(_app.Device.WaitFor(() => list.ToolbarItems.Count == 1, Wait));
            // Activate fires the toolbar item the way a tap on it would.
            _app.Device.Run(() => ((IMenuItemController)list.ToolbarItems[0]).Activate());
            var create = _app.WaitForPage<OutgoingShipmentCreatePage>();
            // Register indexes ShipmentCompanies[0], so the company list must have arrived before
            // the form is used.
            Assert.True(_app.Device.WaitFor(() => ((OutgoingShipmentCreateViewModel)create.BindingContext).ShipmentCompanies != null, Wait));
            return create;
        }

        private void Fill(OutgoingShipmentCreatePage create, string name) => _app.Device.Run(() =>
        {
            // Fields are taken in page order: the first entry is the recipient's name, the second
            // the phone number, the first editor the address.
            var entries = Ui.FindAll<Entry>(create).ToList();
            var editors = Ui.FindAll<Editor>(create).ToList();
            entries[0].Text = name;
            entries[1].Text = "5325550199";
            editors[0].Text = "1 Test Street, Istanbul";
        });

        /// <summary>
        /// Picks the first company and saves: the app shows the outgoing list again.
        /// </summary>
        private ShipmentsPage Register(OutgoingShipmentCreatePage create, string name)
        {
            Fill(create, name);
            _app.Device.Run(() =>
            {
                // The same second picker that showed the "Choose a shipping company" error.
                var picker = Ui.FindAll<IconablePicker>(create).ElementAt(1);
                // Goes through the picker's own selection and close handlers, as a user's choice
                // would, so the form receives the company.
                picker.OnItemSelected(((OutgoingShipmentCreateViewModel)create.BindingContext).ShipmentCompanies[0]);
                picker.OnDialogClosed();
            });
            Click(create, "Save");
            var list = _app.WaitForPage<ShipmentsPage>();
            // Waits until the new name appears in the refreshed list before handing the list back.
            Assert.True(_app.Device.WaitFor(() => Rows(list).Contains(name), Wait));
            return list;
        }

        private T TapRow<T>(Page page, string text) where T : Page
        {
            Assert.True(_app.Device.WaitFor(() => Rows(page).Contains(text), Wait));
            // NotifyRowTapped takes a row index, found from the texts Rows returns; if two rows
            // share a text, IndexOf picks the first.
            _app.Device.Run(() => Ui.FindAll<CustomListView>(page).Single().NotifyRowTapped(Rows(page).IndexOf(text)));
            return _app.WaitForPage<T>();
        }

        private void Click(Page page, string text)
            => _app.Device.Run(() => Ui.FindAll<IconableButton>(page).First(x => x.Text == text).Command.Execute(null));

        private static void Tap(Element element)
        {
            // Walks up the parent chain until it reaches a View that has a TapGestureRecognizer,
            // then sends the tap from that view.
            while (!(element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                element = element.Parent;
            ((View)element).GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped((View)element);
        }

        /// <summary>
        /// The first text of each row of the page's (shown) list.
        /// </summary>
        private static List<string> Rows(Page page)
        {
            // Single: the page must contain exactly one CustomListView.
            var list = Ui.FindAll<CustomListView>(page).Single();
            // Reads the list's templated cells, each cast to ViewCell, and takes the first label's
            // text of each.
            return ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ViewCell>().Select(x => Ui.FindAll<Label>(x.View).First().Text).ToList();
        }

        private static List<string> Texts(Page page)
        {
            // Starts from the page's labels and adds those inside the list's templated cells; on a
            // page without a list SingleOrDefault returns null and only the page labels are used.
            var labels = Ui.FindAll<Label>(page).ToList();
            var list = Ui.FindAll<CustomListView>(page).SingleOrDefault();
            if (list != null)
                labels.AddRange(((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<ViewCell>().SelectMany(x => Ui.FindAll<Label>(x.View)));
            return labels.Select(x => x.Text).ToList();
        }
    }
}
