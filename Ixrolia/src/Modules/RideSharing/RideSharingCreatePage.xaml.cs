/*
 * Builds the form for creating or editing a ride-sharing entry in code, and binds each control to
 * a RideSharingCreatePageViewModel and its CurrentRideSharing. Each constructor first has the view
 * model created, from either a board category or an id, and then builds the controls. Helper
 * methods produce the location fields, the check boxes and the item templates for the weekday rows
 * and the ride conditions. They read colours and converters by looking in the page's resources
 * before the application's. Most user actions run bound view-model commands. The exceptions are a
 * location tap, which opens the search page and writes the picked place into the current ride, and
 * a tap on a weekday's time area, which focuses its time picker.
 */
using System;
using System.Linq;
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.Search;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingCreatePage : BaseViewPage
    {
        #region Constructor

        /// <summary>
        /// Opens the form for a new ride on the given board category.
        /// </summary>
        public RideSharingCreatePage(BoardCategoryType category)
        {
            // Autofac matches the TypedParameter by its type, so the category reaches the
            // view-model constructor parameter of type BoardCategoryType.
            InitViewModel<RideSharingCreatePageViewModel>(
                new TypedParameter(typeof(BoardCategoryType), category));
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form for the ride with the given id; Autofac matches the id to a view-model
        /// constructor parameter of type string.
        /// </summary>
        public RideSharingCreatePage(string id)
        {
            InitViewModel<RideSharingCreatePageViewModel>(new TypedParameter(typeof(string), id));
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Tap handler for the time area of a weekday row.
        /// </summary>
        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The time picker is added to the time layout before the clock icon, so it is the
            // first child. A tap anywhere on that layout, including the icon, therefore gives the
            // picker focus. If the sender is another kind of layout, the tap does nothing.
            if (sender is StackLayout control 
                && control.Children.FirstOrDefault() is TransparentTimePicker timePicker) 
                timePicker.Focus();
        }

        /// <summary>
        /// Builds the form in code (the page has no XAML): title, route, type with its weekdays or
        /// its date and hour, description, photos, price, conditions, contact and, for a new ride,
        /// the privacy text and the board's terms; Publish at the bottom, Delete in the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            SetBinding(TitleProperty, new Binding(nameof(RideSharingCreatePageViewModel.PageTitle)));
            BackgroundColor = Color.White;
            var boolToReverseConverter = (IValueConverter)FindStaticResource("BoolToReverseConverter");

            var deleteItem = new ToolbarItem { Text = AppResources.Delete };
            deleteItem.SetBinding(MenuItem.CommandProperty, nameof(RideSharingCreatePageViewModel.DeleteRideSharingCommand));
            ToolbarItems.Add(deleteItem);

            var form = new StackLayout { Margin = new Thickness(15, 20), Spacing = 0 };

            var titleEntry = new IconableEntry { IsRequired = true, PlaceHolderText = AppResources.Title, MaxCharacterLimit = 60 };
            titleEntry.SetBinding(IconableEntry.ValidatableObjectProperty, "CurrentRideSharing.InternalTitle");
            form.Children.Add(titleEntry);

            form.Children.Add(CreateLocationField(AppResources.EnterStart, nameof(RideSharingDto.SelectedStartPoint), nameof(RideSharingDto.InternalStartPoint), (ride, location) => ride.SelectedStartPoint = location));
            form.Children.Add(CreateLocationField(AppResources.EnterDestination, nameof(RideSharingDto.SelectedTargetPoint), nameof(RideSharingDto.InternalTargetPoint), (ride, location) => ride.SelectedTargetPoint = location));

            var typePicker = new IconablePicker { DialogTitle = AppResources.EnterTripType, DisplayBindingPath = nameof(KeyValueDto.Value), IsRequired = true, PlaceHolderText = AppResources.RideType, ValueBindingPath = nameof(KeyValueDto.Id) };
            typePicker.SetBinding(IconablePicker.ItemsSourceProperty, nameof(RideSharingCreatePageViewModel.RideSharingTypes));
            typePicker.SetBinding(IconablePicker.SelectedItemProperty, new Binding("CurrentRideSharing.SelectedType", BindingMode.TwoWay));
            typePicker.SetBinding(IconablePicker.ValidatableObjectProperty, "CurrentRideSharing.InternalType");
            form.Children.Add(typePicker);

            var rideTimes = new RepeaterView { SelectionMode = RepeaterSelectionMode.Multiple, ItemTemplate = new DataTemplate(CreateRideTimeItemView) };
            rideTimes.SetBinding(RepeaterView.ItemsSourceProperty, nameof(RideSharingCreatePageViewModel.RideTimes));
            var periodicLayout = new StackLayout { Spacing = 0, Children = { new Label14 { Margin = new Thickness(0, 10), Text = AppResources.SelectYourTravelTime }, rideTimes } };
            periodicLayout.SetBinding(IsVisibleProperty, "CurrentRideSharing.IsPeriodic");
            form.Children.Add(periodicLayout);

            var datePicker = new IconableDatePicker { IsRequired = true, PlaceHolderText = AppResources.Date };
            datePicker.SetBinding(IconableDatePicker.ValidatableObjectProperty, "CurrentRideSharing.InternalOneTimeDate");
            var hourPicker = new IconableTimePicker { IsRequired = true, PlaceHolderText = AppResources.Hour };
            hourPicker.SetBinding(IconableTimePicker.ValidatableObjectProperty, "CurrentRideSharing.InternalOneTimeHour");
            var oneTimeLayout = new StackLayout { Spacing = 0, Children = { datePicker, hourPicker } };
            oneTimeLayout.SetBinding(IsVisibleProperty, new Binding("CurrentRideSharing.IsPeriodic", converter: boolToReverseConverter));
            form.Children.Add(oneTimeLayout);

            var descriptionEditor = new IconableEditor { IsRequired = true, PlaceHolderText = AppResources.Description, PlaceHolderTranslationYEndPosition = -5d, PlaceHolderTranslationYStartPosition = 0d, PlaceHolderVerticalOptions = LayoutOptions.Start };
            descriptionEditor.SetBinding(IconableEditor.ValidatableObjectProperty, "CurrentRideSharing.InternalDescription");
            form.Children.Add(descriptionEditor);

            var gallery = new GalleryControl { HorizontalOptions = LayoutOptions.FillAndExpand, IsEditable = true };
            gallery.SetBinding(GalleryControl.ItemsSourceProperty, new Binding("CurrentRideSharing.Images", BindingMode.TwoWay));
            form.Children.Add(gallery);
            var clearImages = new Label12 { HorizontalOptions = LayoutOptions.End, Text = AppResources.RemovePhoto, TextColor = GetPrimaryColor(), TextDecorations = TextDecorations.Underline };
            var clearImagesTap = new TapGestureRecognizer();
            clearImagesTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(RideSharingCreatePageViewModel.ClearImageCommand));
            clearImages.GestureRecognizers.Add(clearImagesTap);
            form.Children.Add(clearImages);

            form.Children.Add(CreateCheckbox("CurrentRideSharing.IsFree", CreateFreeAdvertisementTemplate()));
            var priceEntry = new IconableNumericEntry { IsFormatVisible = false, IsRequired = true };
            priceEntry.SetBinding(BaseControlContentView.IsDisabledProperty, "CurrentRideSharing.IsFree");
            priceEntry.SetBinding(BaseControlContentView.PlaceHolderTextProperty, nameof(RideSharingCreatePageViewModel.PriceTitle));
            priceEntry.SetBinding(IconableNumericEntry.ValidatableObjectProperty, "CurrentRideSharing.InternalPrice");
            form.Children.Add(priceEntry);

            var conditions = new RepeaterView { SelectionMode = RepeaterSelectionMode.Multiple, ItemTemplate = CreateRideConditionItemTemplate() };
            conditions.SetBinding(RepeaterView.ItemsSourceProperty, nameof(RideSharingCreatePageViewModel.Conditions));
            form.Children.Add(new Label14 { Margin = new Thickness(0, 20, 0, 10), Text = AppResources.RideConditions, TextColor = (Color)FindStaticResource("LightTextColor") });
            form.Children.Add(conditions);

            form.Children.Add(CreateCheckbox("CurrentRideSharing.ShowContactInfo", CreateContactInformationTemplate()));
            foreach (var (path, label) in new[] { (nameof(RideSharingCreatePageViewModel.IsPrivacyPolicySelected), CreatePrivacyPolicyTemplate()), (nameof(RideSharingCreatePageViewModel.IsAgreementSelected), CreateTermsOfUseTemplate()) })
            {
                var checkbox = CreateCheckbox(path, label);
                checkbox.SetBinding(IsVisibleProperty, new Binding(nameof(RideSharingCreatePageViewModel.IsUpdate), converter: boolToReverseConverter));
                form.Children.Add(checkbox);
            }

            var publishButton = new IconableButton { Margin = new Thickness(20, 15), BorderColor = GetPrimaryColor(), FillColor = GetPrimaryColor(), HeightRequest = 40, Text = AppResources.Publish, TextColor = Color.White };
            publishButton.SetBinding(IconableButton.CommandProperty, nameof(RideSharingCreatePageViewModel.PublishCommand));
            Grid.SetRow(publishButton, 1);

            Content = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = GridLength.Star }, new RowDefinition { Height = new GridLength(70) } },
                Children = { new ScrollView { Content = form }, publishButton }
            };
        }

        /// <summary>
        /// A place of the route: a tap opens the location search, the picked place is shown and the
        /// form's check under it.
        /// </summary>
        private View CreateLocationField(string placeHolder, string selectedPath, string validatablePath, Action<RideSharingDto, LocationDto> select)
        {
            // Shows the picked place's Value. When no place has been picked, the binding path
            // cannot be resolved or yields null, so FallbackValue and TargetNullValue show the
            // placeholder instead.
            var text = new Label14 { Margin = new Thickness(0, 20), LineBreakMode = LineBreakMode.TailTruncation };
            text.SetBinding(Label.TextProperty, new Binding($"CurrentRideSharing.{selectedPath}.{nameof(LocationDto.Value)}") { FallbackValue = placeHolder, TargetNullValue = placeHolder });
            // Error line under the separator. It shows the ErrorMessage of the validatable field
            // and is visible through BoolToReverseConverter applied to its IsValid.
            var error = new Label12 { TextColor = (Color)FindStaticResource("ErrorColor") };
            error.SetBinding(Label.TextProperty, $"CurrentRideSharing.{validatablePath}.ErrorMessage");
            error.SetBinding(IsVisibleProperty, new Binding($"CurrentRideSharing.{validatablePath}.IsValid", converter: (IValueConverter)FindStaticResource("BoolToReverseConverter")));

            var field = new StackLayout { Spacing = 0, Children = { text, new BoxView { HeightRequest = 1, Color = (Color)FindStaticResource("SeparatorColor") }, error } };
            var tap = new TapGestureRecognizer();
            // BindingContext is read when the tap happens, so the place goes into whichever ride
            // the view model holds at that moment. The callback casts the picked search item to
            // LocationDto and hands it with that ride to select, which sets either
            // SelectedStartPoint or SelectedTargetPoint.
            tap.Tapped += async (sender, e) => await NavigationManager.NavigateTo(new SearchPage(item => select(((RideSharingCreatePageViewModel)BindingContext).CurrentRideSharing, (LocationDto)item),
                null, SearchPageType.Location, null, null, ApplicationType.Velledor, CreateLocationItemTemplate()));
            field.GestureRecognizers.Add(tap);
            return field;
        }

        /// <summary>
        /// Shared by the free-advertising, contact-information, privacy and terms boxes. The path
        /// is resolved against the page's binding context, so a path such as
        /// "CurrentRideSharing.IsFree" reaches into the current ride.
        /// </summary>
        private static RadioCheckbox CreateCheckbox(string path, DataTemplate label)
        {
            var checkbox = new RadioCheckbox { Margin = new Thickness(0, 10), ControlType = RadioType.Checkbox, LabelTemplate = label };
            checkbox.SetBinding(RadioCheckbox.IsSelectedProperty, path);
            return checkbox;
        }

        /// <summary>
        /// Row template for the location search results. Each result's Value is shown in a padded
        /// label inside a ViewCell.
        /// </summary>
        private static DataTemplate CreateLocationItemTemplate() {
            return new DataTemplate(() => {
                var label = new CustomControls.Label14 {
                    Margin = new Thickness(20, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                label.SetBinding(Label.TextProperty, nameof(LocationDto.Value));
                label.VerticalOptions = LayoutOptions.Center;

                var layout = new StackLayout();
                layout.Children.Add(label);

                return new ViewCell { View = layout };
            });
        }

        /// <summary>
        /// Looks up a resource by key in the page's own dictionary first, then in the
        /// application's. For example, "BoolToReverseConverter" comes from the application unless
        /// the page defines its own.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Item view for each RideTimeDto in RideTimes. Row 0 holds the check box with the title in
        /// column 0 and the time in column 1; row 1 is a 1-unit separator across both columns.
        /// </summary>
        private View CreateRideTimeItemView()
        {
            var root = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0d
            };
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

            var selectionLayout = new StackLayout
            {
                Margin = new Thickness(15d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10d
            };
            Grid.SetColumn(selectionLayout, 0);

            // Both icons sit in the same cell, and their visibility is bound to IsSelected
            // directly and through the reversing converter, so only one of them is visible at a
            // time.
            var checkboxGrid = new Grid();

            var checkedIcon = new SvgView();
            checkedIcon.SetValue(SvgView.ImageProperty, "CheckboxChecked.svg");
            checkedIcon.SetValue(SvgView.IsDefaultColorProperty, true);
            checkedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideTimeDto.IsSelected)));
            checkedIcon.SetValue(SvgView.SvgHeightProperty, 20);
            checkedIcon.SetValue(SvgView.SvgWidthProperty, 20);
            checkedIcon.VerticalOptions = LayoutOptions.Center;
            checkboxGrid.Children.Add(checkedIcon);

            var uncheckedIcon = new SvgView();
            uncheckedIcon.SetValue(SvgView.ImageProperty, "CheckboxUnchecked.svg");
            uncheckedIcon.SetValue(SvgView.IsDefaultColorProperty, true);
            uncheckedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideTimeDto.IsSelected),
                converter: (IValueConverter)FindStaticResource("BoolToReverseConverter")));
            uncheckedIcon.SetValue(SvgView.SvgHeightProperty, 20);
            uncheckedIcon.SetValue(SvgView.SvgWidthProperty, 20);
            uncheckedIcon.VerticalOptions = LayoutOptions.Center;
            checkboxGrid.Children.Add(uncheckedIcon);

            selectionLayout.Children.Add(checkboxGrid);

            var titleLabel = new Label14
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(RideTimeDto.Title)));
            selectionLayout.Children.Add(titleLabel);

            root.Children.Add(selectionLayout);

            // Spans both columns of row 0, on top of the title and time. It is visible only while
            // this row's IsTimeChanged is true.
            var applyAllLabel = new Label10Bold
            {
                Padding = new Thickness(30d, 10d, 10d, 10d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = AppResources.ApplyToAll,
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                TextDecorations = TextDecorations.Underline,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(applyAllLabel, 0);
            Grid.SetColumnSpan(applyAllLabel, 2);
            applyAllLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideTimeDto.IsTimeChanged)));

            var applyAllTap = new TapGestureRecognizer();
            // The item's binding context is the RideTimeDto, so the command is found on the
            // nearest ancestor context of type RideSharingCreatePageViewModel.
            applyAllTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ApplyAllCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RideSharingCreatePageViewModel))));
            // The "." path passes the row's own RideTimeDto as the command parameter.
            applyAllTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            applyAllLabel.GestureRecognizers.Add(applyAllTap);
            root.Children.Add(applyAllLabel);

            var timeLayout = new StackLayout
            {
                Margin = new Thickness(0d, 0d, 15d, 0d),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 5d,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(timeLayout, 1);

            // Tapping the surrounding layout, and not only the picker text, reaches
            // TapGestureRecognizer_OnTapped.
            var timeTap = new TapGestureRecognizer();
            timeTap.Tapped += TapGestureRecognizer_OnTapped;
            timeLayout.GestureRecognizers.Add(timeTap);

            // "HH:mm" shows 24-hour time with two-digit parts, for example 07:05 or 19:30.
            var timePicker = new TransparentTimePicker
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindStaticResource("RegularFont"),
                FontSize = 14d,
                Format = "HH:mm",
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                VerticalOptions = LayoutOptions.Center
            };
            // Edits InternalTime of the row's RideTimeDto.
            timePicker.SetBinding(TimePicker.TimeProperty, new Binding(nameof(RideTimeDto.InternalTime)));
            timeLayout.Children.Add(timePicker);

            var clockIcon = new SvgView();
            clockIcon.SetValue(SvgView.ImageProperty, "TicketClock.svg");
            clockIcon.ImageColor = (Color)FindStaticResource("PrimaryColor");
            clockIcon.SetValue(SvgView.SvgHeightProperty, 16);
            clockIcon.SetValue(SvgView.SvgWidthProperty, 16);
            clockIcon.VerticalOptions = LayoutOptions.Center;
            timeLayout.Children.Add(clockIcon);

            root.Children.Add(timeLayout);

            var separator = new BoxView
            {
                HeightRequest = 1d,
                Color = (Color)FindStaticResource("SeparatorColor")
            };
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 2);
            root.Children.Add(separator);

            return root;
        }

        /// <summary>
        /// Builds the label of the free-advertising check box.
        /// </summary>
        private DataTemplate CreateFreeAdvertisementTemplate()
        {
            // Builds a fresh layout each time the check box creates its label.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();
                // The text wraps to as many lines as the translated string needs.
                layout.Children.Add(new Label14
                {
                    Margin = new Thickness(0, 2, 0, 0),
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = AppResources.FreeAdvertisement,
                    VerticalOptions = LayoutOptions.Center
                });
                return layout;
            });
        }

        /// <summary>
        /// A row of the ride conditions: the title and a check box (IsSelected); rows are divided by
        /// an inset line, the last row closed by a full-width one (IsLastItem).
        /// </summary>
        private DataTemplate CreateRideConditionItemTemplate()
        {
            // Each call of the factory creates a new grid for one RideConditionDto.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    ColumnSpacing = 10,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = new GridLength(1) }
                    },
                    RowSpacing = 0
                };
                // Looked up once per created row and shared by the inner separator and the
                // unchecked icon.
                var boolToReverseConverter = (IValueConverter)FindStaticResource("BoolToReverseConverter");

                // Column 0 takes the remaining width. The left margin of 30 indents the title.
                var titleLabel = new Label14
                {
                    Margin = new Thickness(30, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                titleLabel.SetBinding(Label.TextProperty, nameof(RideConditionDto.Title));
                grid.Children.Add(titleLabel);

                // Horizontal margin of 15 insets this line. It is hidden on the last item, where
                // lastSeparator is shown instead, so exactly one line shows in row 1.
                var innerSeparator = new BoxView
                {
                    Margin = new Thickness(15, 0),
                    HeightRequest = 1,
                    Color = (Color)FindStaticResource("SeparatorColor")
                };
                Grid.SetRow(innerSeparator, 1);
                Grid.SetColumnSpan(innerSeparator, 2);
                innerSeparator.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideConditionDto.IsLastItem), converter: boolToReverseConverter));
                grid.Children.Add(innerSeparator);

                // With no margin, the separator under the last row spans the full width.
                var lastSeparator = new BoxView { HeightRequest = 1, Color = (Color)FindStaticResource("SeparatorColor") };
                Grid.SetRow(lastSeparator, 1);
                Grid.SetColumnSpan(lastSeparator, 2);
                lastSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(RideConditionDto.IsLastItem));
                grid.Children.Add(lastSeparator);

                // Both icons sit in column 1 with the same size and margins, and IsSelected
                // decides which one is visible.
                var checkedIcon = new SvgView { Margin = new Thickness(0, 20, 20, 20), HorizontalOptions = LayoutOptions.EndAndExpand, Image = "CheckboxChecked.svg", IsDefaultColor = true, SvgHeight = 20, SvgWidth = 20, VerticalOptions = LayoutOptions.Center };
                Grid.SetColumn(checkedIcon, 1);
                checkedIcon.SetBinding(VisualElement.IsVisibleProperty, nameof(RideConditionDto.IsSelected));
                grid.Children.Add(checkedIcon);

                var uncheckedIcon = new SvgView { Margin = new Thickness(0, 20, 20, 20), HorizontalOptions = LayoutOptions.EndAndExpand, Image = "CheckboxUnchecked.svg", IsDefaultColor = true, SvgHeight = 20, SvgWidth = 20, VerticalOptions = LayoutOptions.Center };
                Grid.SetColumn(uncheckedIcon, 1);
                uncheckedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideConditionDto.IsSelected), converter: boolToReverseConverter));
                grid.Children.Add(uncheckedIcon);

                return grid;
            });
        }

        /// <summary>
        /// Label for the ShowContactInfo check box, laid out like the free-advertising label.
        /// </summary>
        private DataTemplate CreateContactInformationTemplate()
        {
            // A new StackLayout with one wrapping label per creation.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();
                layout.Children.Add(new Label14
                {
                    Margin = new Thickness(0, 2, 0, 0),
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = Ixrolia.Globalization.AppResources.ShowContactInformation,
                    VerticalOptions = LayoutOptions.Center
                });
                return layout;
            });
        }

        /// <summary>
        /// Link label for the privacy-policy check box, which shows only when the form is not an
        /// update.
        /// </summary>
        private DataTemplate CreatePrivacyPolicyTemplate()
        {
            // The command path is bound without a source, so it resolves against the binding
            // context the created grid inherits.
            return CreateLinkTemplate(
                Ixrolia.Globalization.AppResources.ReadPinBoardIlluminationText,
                nameof(RideSharingCreatePageViewModel.ShowPrivacyPolicyPopupCommand));
        }

        /// <summary>
        /// Link label for the terms check box, built the same way as the privacy link.
        /// </summary>
        private DataTemplate CreateTermsOfUseTemplate()
        {
            return CreateLinkTemplate(
                Ixrolia.Globalization.AppResources.PinBoardTermsOfUseAccept,
                nameof(RideSharingCreatePageViewModel.ShowAgreementPopupCommand));
        }

        /// <summary>
        /// The gesture is on the grid, so a tap anywhere on the label area runs the bound command.
        /// The text is underlined in the primary colour.
        /// </summary>
        private DataTemplate CreateLinkTemplate(string text, string commandPath)
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                var tapGesture = new TapGestureRecognizer();
                // commandPath is a property name, bound per created grid.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
                grid.GestureRecognizers.Add(tapGesture);

                grid.Children.Add(new Label14
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = text,
                    TextColor = GetPrimaryColor(),
                    TextDecorations = TextDecorations.Underline,
                    VerticalOptions = LayoutOptions.Center
                });
                return grid;
            });
        }

        /// <summary>
        /// The same lookup order as FindStaticResource, for the fixed key "PrimaryColor". The value
        /// is cast to Color, so a resource of another type would throw here.
        /// </summary>
        private Color GetPrimaryColor()
        {
            if (Resources != null && Resources.TryGetValue("PrimaryColor", out var value))
                return (Color)value;

            return (Color)Application.Current.Resources["PrimaryColor"];
        }
    }
}
