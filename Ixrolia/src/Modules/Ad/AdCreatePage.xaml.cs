/*
 * Builds the ad form page in code rather than from markup. Each constructor first creates the
 * AdCreatePageViewModel, passing the ad id when editing, and then lays out controls bound to that
 * view model's Ad fields, lists, flags and commands. The form scrolls in the star-height top row
 * of a two-row grid. The fixed 70-unit bottom row holds the Next button, bound to NextCommand.
 * Small helpers build the bullet rows, the location row template and the checkbox labels, whose
 * link labels bind their taps to the view model's popup commands by property name.
 */
using Autofac;

using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Search;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;

namespace Ixrolia.Modules.Ad {
    /// <summary>
    /// Page that displays the ad info and allows the user to edit it if they are the owner of it.
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class AdCreatePage : BaseViewPage {
        /// <summary>
        /// Constructor that must be used when the ad ID is unknown. Used when user wants to create an ad.
        /// </summary>
        public AdCreatePage() {
            // The view model is created before InitializeComponent so that XAML bindings find
            // their context when the layout loads.
            InitViewModel<AdCreatePageViewModel> ();
            InitializeComponent();
        }

        /// <summary>
        /// Constructor that must be used when the ad ID is known.
        /// </summary>
        /// <param name="id">Ad ID.</param>
        public AdCreatePage(string id) {
            // The TypedParameter matches the constructor parameter of type string, so the ID
            // reaches the view model; it is resolved by type, not by name.
            InitViewModel<AdCreatePageViewModel> (new TypedParameter (typeof (string), id));
            InitializeComponent();
        }
        /// <summary>
        /// Builds the form in code; the root is registered as "AdCreatePageRoot" in the name scope,
        /// and the consent checkboxes and their separator hide when IsUpdate is true.
        /// </summary>
        private void InitializeComponent()
        {
            var locationItemTemplate = new DataTemplate(LoadLocationItemTemplate);
            var resources = new ResourceDictionary();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("AdCreatePageRoot", this);
            if (StyleId == null)
                StyleId = "AdCreatePageRoot";
            AdCreatePageRoot = this;

            resources.Add("LocationItemTemplate", locationItemTemplate);
            Resources = resources;
            SetBinding(TitleProperty, new Binding("PageTitle"));
            BackgroundColor = Color.White;

            var separatorColor = (Color)Application.Current.Resources["SeparatorColor"];
            var lightTextColor = (Color)Application.Current.Resources["LightTextColor"];
            var primaryColor = (Color)Application.Current.Resources["PrimaryColor"];
            var boolToReverseConverter = (IValueConverter)Application.Current.Resources["BoolToReverseConverter"];

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(70) }
                }
            };

            var formLayout = new StackLayout
            {
                Margin = new Thickness(15, 20),
                Spacing = 0
            };

            var titleEntry = new IconableEntry();
            titleEntry.SetValue(BaseControlContentView.IsRequiredProperty, true);
            titleEntry.SetValue(IconableEntry.MaxCharacterLimitProperty, 60);
            titleEntry.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.Title);
            titleEntry.SetBinding(IconableEntry.ValidatableObjectProperty, new Binding("Ad.InternalTitle"));
            formLayout.Children.Add(titleEntry);

            var categoryPicker = new IconablePicker();
            categoryPicker.SetValue(IconablePicker.DialogTitleProperty, AppResources.Category);
            categoryPicker.DisplayBindingPath = "Value";
            categoryPicker.SetValue(BaseControlContentView.IsRequiredProperty, true);
            categoryPicker.SetBinding(IconablePicker.ItemsSourceProperty, new Binding("Categories"));
            categoryPicker.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.Category);
            categoryPicker.SetBinding(IconablePicker.SelectedItemProperty, new Binding("Ad.SelectedCategory", BindingMode.TwoWay));
            categoryPicker.SetBinding(IconablePicker.ValidatableObjectProperty, new Binding("Ad.InternalCategory"));
            categoryPicker.SetValue(IconablePicker.ValueBindingPathProperty, "Id");
            formLayout.Children.Add(categoryPicker);

            var salesTypePicker = new IconablePicker();
            salesTypePicker.SetValue(IconablePicker.DialogTitleProperty, AppResources.SaleType);
            salesTypePicker.DisplayBindingPath = "Value";
            salesTypePicker.SetValue(BaseControlContentView.IsRequiredProperty, true);
            salesTypePicker.SetBinding(IconablePicker.ItemsSourceProperty, new Binding("SalesTypes"));
            salesTypePicker.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.SaleType);
            salesTypePicker.SetBinding(IconablePicker.SelectedItemProperty, new Binding("Ad.SelectedSalesType", BindingMode.TwoWay));
            salesTypePicker.SetBinding(IconablePicker.ValidatableObjectProperty, new Binding("Ad.InternalSalesType"));
            salesTypePicker.SetValue(IconablePicker.ValueBindingPathProperty, "Id");
            formLayout.Children.Add(salesTypePicker);

            var descriptionEditor = new IconableEditor();
            descriptionEditor.SetValue(BaseControlContentView.IsRequiredProperty, true);
            descriptionEditor.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.Description);
            descriptionEditor.SetValue(BaseControlContentView.PlaceHolderTranslationYEndPositionProperty, -5d);
            descriptionEditor.SetValue(BaseControlContentView.PlaceHolderTranslationYStartPositionProperty, 0d);
            descriptionEditor.SetValue(BaseControlContentView.PlaceHolderVerticalOptionsProperty, LayoutOptions.Start);
            descriptionEditor.SetBinding(IconableEditor.ValidatableObjectProperty, new Binding("Ad.InternalDescription"));
            formLayout.Children.Add(descriptionEditor);

            var gallery = new GalleryControl
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            gallery.SetValue(GalleryControl.IsEditableProperty, true);
            gallery.SetBinding(GalleryControl.ItemsSourceProperty, new Binding("Ad.Images", BindingMode.TwoWay));
            formLayout.Children.Add(gallery);

            var isFreeCheckbox = new RadioCheckbox
            {
                Margin = new Thickness(0, 0, 0, 20),
                HorizontalOptions = LayoutOptions.Start
            };
            isFreeCheckbox.SetValue(RadioCheckbox.ControlTypeProperty, RadioType.Checkbox);
            isFreeCheckbox.SetBinding(RadioCheckbox.IsSelectedProperty, new Binding("Ad.IsFree"));
            isFreeCheckbox.SetValue(RadioCheckbox.LabelTemplateProperty, new DataTemplate(LoadIsFreeLabelTemplate));
            formLayout.Children.Add(isFreeCheckbox);

            var priceEntry = new IconableNumericEntry();
            priceEntry.SetBinding(BaseControlContentView.IsDisabledProperty, new Binding("Ad.IsFree"));
            priceEntry.SetValue(IconableNumericEntry.IsFormatVisibleProperty, false);
            priceEntry.SetValue(BaseControlContentView.IsRequiredProperty, true);
            priceEntry.SetValue(IconableNumericEntry.MaxValueProperty, 999999999999999m);
            priceEntry.SetBinding(BaseControlContentView.PlaceHolderTextProperty, new Binding("PriceTitle"));
            priceEntry.SetBinding(IconableNumericEntry.ValidatableObjectProperty, new Binding("Ad.InternalPrice"));
            formLayout.Children.Add(priceEntry);

            var locationChooser = new ChooseControl();
            locationChooser.DisplayBindingPath = "Value";
            locationChooser.ItemTemplate = locationItemTemplate;
            locationChooser.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.Address);
            locationChooser.SetValue(BaseControlContentView.RightSvgImageProperty, "LocationPinIcon.svg");
            locationChooser.SetValue(ChooseControl.SearchPageTypeProperty, SearchPageType.Location);
            locationChooser.SetBinding(ChooseControl.SelectedItemProperty, new Binding("Ad.Location", BindingMode.TwoWay));
            locationChooser.SetValue(BaseControlContentView.ShowRightIconProperty, true);
            locationChooser.SetBinding(ChooseControl.ValidatableObjectProperty, new Binding("Ad.InternalLocationId"));
            locationChooser.SetValue(ChooseControl.ValueBindingPathProperty, "Id");
            formLayout.Children.Add(locationChooser);

            formLayout.Children.Add(new BoxView
            {
                HeightRequest = 1,
                Color = separatorColor
            });

            var contactInformationLabel = new Label12
            {
                Margin = new Thickness(0, 20),
                FontSize = 11,
                Text = AppResources.ContactInformation,
                TextColor = lightTextColor
            };
            formLayout.Children.Add(contactInformationLabel);

            var userNameEntry = new IconableEntry();
            userNameEntry.SetValue(BaseControlContentView.IsRequiredProperty, true);
            userNameEntry.SetValue(IconableEntry.MaxCharacterLimitProperty, 35);
            userNameEntry.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.NameSurname);
            userNameEntry.SetBinding(IconableEntry.ValidatableObjectProperty, new Binding("Ad.InternalUserName"));
            formLayout.Children.Add(userNameEntry);

            var phoneEntry = new IconableEntry();
            phoneEntry.SetValue(BaseControlContentView.IsRequiredProperty, true);
            phoneEntry.SetValue(IconableEntry.KeyboardTypeProperty, Keyboard.Telephone);
            phoneEntry.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.Gsm);
            phoneEntry.SetBinding(IconableEntry.ValidatableObjectProperty, new Binding("Ad.InternalPhoneNumber"));
            formLayout.Children.Add(phoneEntry);

            var showContactInfoCheckbox = new RadioCheckbox
            {
                Margin = new Thickness(0, 0, 0, 20)
            };
            showContactInfoCheckbox.SetValue(RadioCheckbox.ControlTypeProperty, RadioType.Checkbox);
            showContactInfoCheckbox.SetBinding(RadioCheckbox.IsSelectedProperty, new Binding("Ad.ShowContactInfo"));
            showContactInfoCheckbox.SetValue(RadioCheckbox.LabelTemplateProperty, new DataTemplate(LoadShowContactInfoLabelTemplate));
            formLayout.Children.Add(showContactInfoCheckbox);

            formLayout.Children.Add(new BoxView
            {
                HeightRequest = 1,
                Color = separatorColor
            });

            var createdByUserLabel = new Label12
            {
                Margin = new Thickness(0, 20, 0, 10),
                Text = AppResources.CreatedByUser,
                TextColor = Color.FromHex("#A6A6A6")
            };
            formLayout.Children.Add(createdByUserLabel);

            var profileNameEntry = new IconableEntry();
            profileNameEntry.SetValue(BaseControlContentView.IsDisabledProperty, true);
            profileNameEntry.SetValue(BaseControlContentView.PlaceHolderTextProperty, AppResources.NameSurname);
            profileNameEntry.SetBinding(IconableEntry.ValidatableObjectProperty, new Binding("ProfileName"));
            formLayout.Children.Add(profileNameEntry);

            formLayout.Children.Add(new BoxView
            {
                HeightRequest = 1,
                Color = separatorColor
            });

            var informationLabel = new Label14
            {
                Margin = new Thickness(0, 20, 0, 10),
                Text = AppResources.Information,
                TextColor = lightTextColor
            };
            formLayout.Children.Add(informationLabel);

            formLayout.Children.Add(CreateBulletRow(new Thickness(10, 0, 10, 10), AppResources.NameSurnameInfo));
            formLayout.Children.Add(CreateBulletRow(new Thickness(10, 0, 10, 10), AppResources.ApplicationMessageSetting));
            formLayout.Children.Add(CreateBulletRow(new Thickness(10, 0, 10, 10), AppResources.AdvertiserResponsibility));
            formLayout.Children.Add(CreateBulletRow(new Thickness(10, 0), AppResources.ListingLimitedToCurrentSite));
            formLayout.Children.Add(CreateBulletRow(new Thickness(10, 10, 10, 0), AppResources.SiteBoardAgreement));

            var agreementSeparator = new BoxView
            {
                Margin = new Thickness(0, 20),
                HeightRequest = 1,
                Color = separatorColor
            };
            agreementSeparator.SetBinding(IsVisibleProperty, new Binding("IsUpdate", converter: boolToReverseConverter));
            formLayout.Children.Add(agreementSeparator);

            var privacyPolicyCheckbox = new RadioCheckbox
            {
                Margin = new Thickness(0, 20)
            };
            privacyPolicyCheckbox.SetValue(RadioCheckbox.ControlTypeProperty, RadioType.Checkbox);
            privacyPolicyCheckbox.SetBinding(RadioCheckbox.IsSelectedProperty, new Binding("IsPrivacyPolicySelected"));
            privacyPolicyCheckbox.SetBinding(IsVisibleProperty, new Binding("IsUpdate", converter: boolToReverseConverter));
            privacyPolicyCheckbox.SetValue(RadioCheckbox.LabelTemplateProperty, new DataTemplate(LoadPrivacyPolicyLabelTemplate));
            formLayout.Children.Add(privacyPolicyCheckbox);

            var agreementCheckbox = new RadioCheckbox();
            agreementCheckbox.SetValue(RadioCheckbox.ControlTypeProperty, RadioType.Checkbox);
            agreementCheckbox.SetBinding(RadioCheckbox.IsSelectedProperty, new Binding("IsAgreementSelected"));
            agreementCheckbox.SetBinding(IsVisibleProperty, new Binding("IsUpdate", converter: boolToReverseConverter));
            agreementCheckbox.SetValue(RadioCheckbox.LabelTemplateProperty, new DataTemplate(LoadAgreementLabelTemplate));
            formLayout.Children.Add(agreementCheckbox);

            var scrollView = new ScrollView
            {
                Content = formLayout
            };
            rootGrid.Children.Add(scrollView);

            var bottomFrame = new MaterialFrame
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RotationX = 180,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bottomFrame, 1);
            rootGrid.Children.Add(bottomFrame);

            var buttonGrid = new Grid
            {
                Margin = new Thickness(20, 15),
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(buttonGrid, 1);

            var nextButton = new IconableButton();
            nextButton.BorderColor = primaryColor;
            nextButton.SetBinding(IconableButton.CommandProperty, new Binding("NextCommand"));
            nextButton.FillColor = primaryColor;
            nextButton.HeightRequest = 40;
            nextButton.SetValue(IconableButton.TextProperty, AppResources.Next);
            nextButton.SetValue(IconableButton.TextColorProperty, Color.White);
            buttonGrid.Children.Add(nextButton);
            rootGrid.Children.Add(buttonGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Each bullet row is a bold dot followed by the text, ten units apart.
        /// </summary>
        private static StackLayout CreateBulletRow(Thickness margin, string text)
        {
            // The margin comes from the caller so rows can differ: on the page the first three
            // rows get 10 below, the fourth only side margins, and the last 10 above.
            var row = new StackLayout
            {
                Margin = margin,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            row.Children.Add(new Label14Bold { Text = "•" });
            row.Children.Add(new Label14 { Text = text });
            return row;
        }

        /// <summary>
        /// Points to the page itself; it is assigned in InitializeComponent together with the
        /// name-scope registration under the same name.
        /// </summary>
        private AdCreatePage AdCreatePageRoot;

        /// <summary>
        /// A row of the address search: the location's name.
        /// </summary>
        private object LoadLocationItemTemplate()
        {
            // The 18-unit vertical margin gives each address row its height, since the row has no
            // fixed height of its own.
            var label = new Label14 { StyleId = "defaultLabel", Margin = new Thickness(20, 18) };
            // Binds to Value of each location item, the same path the chooser uses as its
            // DisplayBindingPath.
            label.SetBinding(Label.TextProperty, "Value");
            // The label sits in a white grid inside a ViewCell, so each template call returns a
            // whole cell with an opaque background.
            return new ViewCell { View = new Grid { BackgroundColor = Color.White, Children = { label } } };
        }

        /// <summary>
        /// Plain wrapped text; whether the box is ticked comes from the checkbox's own IsSelected
        /// binding, not from this label.
        /// </summary>
        private object LoadIsFreeLabelTemplate() => CreateLabel(AppResources.FreeAdvertisement);

        private object LoadShowContactInfoLabelTemplate() => CreateLabel(AppResources.ShowContactInformation);

        /// <summary>
        /// The command path is taken with nameof from the view model, so renaming the command fails
        /// at compile time instead of silently breaking the tap.
        /// </summary>
        private object LoadPrivacyPolicyLabelTemplate() => CreateLink(AppResources.ReadPinBoardIlluminationText, nameof(AdCreatePageViewModel.ShowPrivacyPolicyPopupCommand));

        private object LoadAgreementLabelTemplate() => CreateLink(AppResources.PinBoardTermsOfUseAccept, nameof(AdCreatePageViewModel.ShowAgreementPopupCommand));

        /// <summary>
        /// Word wrap lets long consent texts run over several lines beside the checkbox.
        /// </summary>
        private static View CreateLabel(string text)
            => new Label14 { Margin = new Thickness(0, 2, 0, 0), LineBreakMode = LineBreakMode.WordWrap, Text = text, VerticalOptions = LayoutOptions.Center };

        /// <summary>
        /// An underlined text in the primary colour whose tap runs the page's command.
        /// </summary>
        private static View CreateLink(string text, string commandPath)
        {
            var grid = new Grid();
            var tap = new TapGestureRecognizer();
            // A string path binds against the grid's inherited binding context, so the tap works
            // only while that context is the page's view model.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            grid.GestureRecognizers.Add(tap);
            grid.Children.Add(new Label14
            {
                LineBreakMode = LineBreakMode.WordWrap,
                Text = text,
                TextColor = (Color)Application.Current.Resources["PrimaryColor"],
                TextDecorations = TextDecorations.Underline,
                VerticalOptions = LayoutOptions.Center
            });
            return grid;
        }
    }
}
