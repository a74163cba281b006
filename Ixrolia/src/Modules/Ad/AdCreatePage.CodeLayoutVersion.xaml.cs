/*
 * Builds the ad-creation page's whole view tree in code, binding every control by property path to
 * the page's binding context. The constructor runs InitializeComponent and then InitializeLayout,
 * which assembles pickers, checkboxes, entries and a next button into a vertical stack inside a
 * ScrollView and assigns it as the page content. Validatable fields sit in holders whose
 * BindingContext is rebound to a sub-object path, so the inner control binds to "Value" on that
 * object. Sections tied to a boolean flag hide through a shared DataTrigger factory.
 */
using Ixrolia.Core.View;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ad
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AdCreatePage : BaseViewPage
    {
        public AdCreatePage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the Content assigned here replaces any content
            // set up by the XAML half of the class.
            InitializeLayout();
        }


        #region Methods

        private void InitializeLayout()
        {
            // Bindings created without an explicit source resolve against the page's
            // BindingContext, so the title follows PageTitle on that object.
            SetBinding(TitleProperty, "PageTitle");

            var categoryPicker = new Picker();
            categoryPicker.SetBinding(Picker.ItemsSourceProperty, "Categories");
            categoryPicker.SetBinding(Picker.SelectedItemProperty, "Ad.SelectedCategory");

            var salesTypePicker = new Picker();
            salesTypePicker.SetBinding(Picker.ItemsSourceProperty, "SalesTypes");
            salesTypePicker.SetBinding(Picker.SelectedItemProperty, "Ad.SelectedSalesType");

            var images = new CollectionView();
            images.SetBinding(ItemsView.ItemsSourceProperty, "Ad.Images");

            var isFree = new CheckBox();
            isFree.SetBinding(CheckBox.IsCheckedProperty, "Ad.IsFree");

            var priceTitle = new Label();
            priceTitle.SetBinding(Label.TextProperty, "PriceTitle");

            var priceSection = new StackLayout
            {
                Children =
                {
                    priceTitle,
                    CreateValidatableEntry("Ad.InternalPrice", Keyboard.Numeric)
                }
            };
            // The price section disappears while Ad.IsFree is true, so ticking the isFree
            // checkbox, which is bound to the same path, hides the price title and entry.
            priceSection.Triggers.Add(CreateHideTrigger("Ad.IsFree"));

            var location = new Label();
            location.SetBinding(BindingContextProperty, "Ad.Location");

            var showContactInfo = new CheckBox();
            showContactInfo.SetBinding(CheckBox.IsCheckedProperty, "Ad.ShowContactInfo");

            var privacyPolicy = new CheckBox();
            privacyPolicy.SetBinding(CheckBox.IsCheckedProperty, "IsPrivacyPolicySelected");
            var privacySection = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { privacyPolicy }
            };
            // The privacy, agreement and separator sections all use the IsUpdate flag, so they
            // hide and show together.
            privacySection.Triggers.Add(CreateHideTrigger("IsUpdate"));

            var agreement = new CheckBox();
            agreement.SetBinding(CheckBox.IsCheckedProperty, "IsAgreementSelected");
            var agreementSection = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { agreement }
            };
            agreementSection.Triggers.Add(CreateHideTrigger("IsUpdate"));

            var termsSeparator = new BoxView { HeightRequest = 1 };
            termsSeparator.Triggers.Add(CreateHideTrigger("IsUpdate"));

            var nextButton = new Button();
            nextButton.SetBinding(Button.CommandProperty, "NextCommand");

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        CreateValidatableEntry("Ad.InternalTitle", Keyboard.Text),
                        categoryPicker,
                        CreateValidationHolder("Ad.InternalCategory"),
                        salesTypePicker,
                        CreateValidationHolder("Ad.InternalSalesType"),
                        CreateValidatableEditor("Ad.InternalDescription"),
                        images,
                        isFree,
                        priceSection,
                        location,
                        CreateValidationHolder("Ad.InternalLocationId"),
                        CreateValidatableEntry("Ad.InternalUserName", Keyboard.Text),
                        CreateValidatableEntry("Ad.InternalPhoneNumber", Keyboard.Telephone),
                        showContactInfo,
                        CreateValidatableEntry("ProfileName", Keyboard.Text),
                        privacySection,
                        agreementSection,
                        termsSeparator,
                        nextButton
                    }
                }
            };
        }

        /// <summary>
        /// The entry binds Text to "Value" relative to the holder's context; for example, the path
        /// "Ad.InternalTitle" makes the entry edit Ad.InternalTitle.Value.
        /// </summary>
        private static View CreateValidatableEntry(string path, Keyboard keyboard)
        {
            var entry = new Entry { Keyboard = keyboard };
            entry.SetBinding(Entry.TextProperty, "Value");

            var holder = new StackLayout { Children = { entry } };
            // The holder's BindingContext is rebound to the path, and the entry inherits that
            // narrower context instead of the page's.
            holder.SetBinding(BindingContextProperty, path);
            return holder;
        }

        private static View CreateValidatableEditor(string path)
        {
            // With TextChanges, the editor's height grows as the text wraps onto more lines.
            var editor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
            editor.SetBinding(Editor.TextProperty, "Value");

            var holder = new StackLayout { Children = { editor } };
            holder.SetBinding(BindingContextProperty, path);
            return holder;
        }

        /// <summary>
        /// The holder has no children and only carries a BindingContext bound to the given path.
        /// </summary>
        private static View CreateValidationHolder(string path)
        {
            var holder = new ContentView();
            holder.SetBinding(BindingContextProperty, path);
            return holder;
        }

        private static DataTrigger CreateHideTrigger(string path)
        {
            // Targeting View lets the same trigger attach to StackLayout and BoxView alike; the
            // binding path resolves against the target's inherited BindingContext.
            var trigger = new DataTrigger(typeof(View))
            {
                Binding = new Binding(path),
                Value = true
            };
            // The setter applies only while the bound value equals true, and IsVisible goes back
            // to its previous value once the condition stops holding.
            trigger.Setters.Add(new Setter { Property = IsVisibleProperty, Value = false });
            return trigger;
        }

        #endregion
    }
}
