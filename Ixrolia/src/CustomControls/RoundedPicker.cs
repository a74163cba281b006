/*
 * A Grid-based picker that shows the selected item's text over a transparent rounded button and
 * opens its choices by sending a "ShowDialog_" event keyed to the current page id. The event
 * carries a DialogContentDto holding the items, templates, current selection and two callbacks.
 * The dialog reports a choice back through OnItemSelected, which updates the two-way SelectedItem
 * and runs ItemSelectedCommand. For KeyValueDto choices, it also writes the choice into
 * ValidatableObject's Value property by reflection. Changing DisplayBindingPath rebuilds the
 * label's text binding.
 */
using System.Collections;
using System.Reflection;
using System.Windows.Input;
using Ixrolia.Core.Utility;
using Ixrolia.Core.Validation;
using Ixrolia.Entities;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    public class RoundedPicker : Grid
    {
        #region Bindable Properties

        public static readonly BindableProperty ItemSelectedCommandProperty =
            BindableProperty.Create("ItemSelectedCommand", typeof(ICommand), typeof(RoundedPicker), default(ICommand));
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(RoundedPicker), default(IList));
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(object), typeof(RoundedPicker), default(object), BindingMode.TwoWay);
        /// <summary>
        /// Typed as object because it is only ever written through reflection in SetGenericValue,
        /// never read as a known type.
        /// </summary>
        public static readonly BindableProperty ValidatableObjectProperty =
            BindableProperty.Create("ValidatableObject", typeof(object), typeof(RoundedPicker), default(object), BindingMode.TwoWay);
        public static readonly BindableProperty TextColorProperty = 
            BindableProperty.Create ("TextColor", typeof(Color), typeof(RoundedPicker), default(Color));
        public static readonly BindableProperty DialogTitleProperty = BindableProperty.Create ("DialogTitle", typeof (string), typeof (RoundedPicker), default(string), BindingMode.TwoWay);
        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create ("HeaderTemplate", typeof (DataTemplate), typeof (RoundedPicker), default(DataTemplate), BindingMode.OneWay);
        #endregion

        #region Properties
        /// <summary>
        /// With this default the label shows SelectedItem.Text1 until a different path is assigned.
        /// </summary>
        private string displayBindingPath = "Text1";
        public string DisplayBindingPath
        {
            get { return displayBindingPath; }
            set
            {
                // Rebinding only on a real change; an assignment after construction replaces the
                // label's Text binding made in the constructor.
                if (displayBindingPath != value)
                {
                    displayBindingPath = value;
                    BindPresenterView();
                }
            }
        }
        public View Control { get; set; }
        public Label TitleLabel { get; set; }
        public SvgView RightIcon { get; set; }
        public ICommand ItemSelectedCommand
        {
            get => (ICommand)GetValue(ItemSelectedCommandProperty);
            set => SetValue(ItemSelectedCommandProperty, value);
        }
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }
        public object ValidatableObject
        {
            get => GetValue(ValidatableObjectProperty);
            set => SetValue(ValidatableObjectProperty, value);
        }

        public Color TextColor
        {
            get => (Color) GetValue (TextColorProperty);
            set => SetValue (TextColorProperty, value);
        }

        public string DialogTitle {
            get => (string) GetValue (DialogTitleProperty);
            set => SetValue (DialogTitleProperty, value);
        }

        public DataTemplate HeaderTemplate {
            get => (DataTemplate) GetValue (HeaderTemplateProperty);
            set => SetValue (HeaderTemplateProperty, value);
        }
        public ICommand ClickCommand { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public DataTemplate SelectedItemTemplate { get; set; }
        #endregion

        #region Constructor
        public RoundedPicker ()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            // The lambda reads the properties when the button is tapped, not when the control is
            // built, so later changes to items, selection or title reach the dialog.
            ClickCommand = new CustomCommand (() => {
                Event.Send ($"ShowDialog_{NavigationManager.GetCurrentPageId ()}", new DialogContentDto ()
                {
                    Items = ItemsSource,
                        ItemTemplate = ItemTemplate,
                        HeaderTemplate = HeaderTemplate,
                        OnSelectedChanged = OnItemSelected,
                        DisplayBindingPath = DisplayBindingPath,
                        SelectedItem = SelectedItem,
                        SelectedItemTemplate = SelectedItemTemplate,
                        DialogTitle = DialogTitle,
                        OnDialogClosed = OnDialogClosed
                });
            });

            // Order matters: BindPresenterView skips all bindings while Control is still null, so
            // the views must be created first.
            InitDefaultTemplates ();
            InitPresenterView();
            BindPresenterView();
        }

        private void InitDefaultTemplates ()
        {
            ItemTemplate = DialogManager.GetDialogItemTemplate ();
            SelectedItemTemplate = DialogManager.GetDialogSelectedItemTemplate ();
        }
        #endregion

        #region Init UI
        protected void InitPresenterView()
        {
            // The button carries no text of its own; it is added to the grid after the stack, so
            // it sits on top in the same cell and takes the taps while the label and arrow show
            // through its transparent background.
            Control = new Button {
                BorderColor = Color.White,
                BorderWidth =  1,
                TextColor = Color.White,
                CornerRadius = 20,
                BackgroundColor = Color.Transparent,
                HeightRequest = 40
            };

            TitleLabel = new Label14
            {
                MaxLines = 1,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var stack = new StackLayout{
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            RightIcon = new SvgView {
                SvgWidth = 15,
                SvgHeight = 15,
                FitType = FitType.Vertical,
                Image = "ArrowDown.svg",
                ImageColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            stack.Children.Add (TitleLabel);
            stack.Children.Add (RightIcon);
            Children.Add (stack);

            Children.Add(Control);
        }
        #endregion

        #region Binding
        private void BindPresenterView()
        {
            // Example: with DisplayBindingPath "Text1" the path is "SelectedItem.Text1", so the
            // label follows both a new selection and that member of it.
            string bindingPath = $"{nameof(SelectedItem)}.{DisplayBindingPath}";

            // The null check looks only at Control, but TitleLabel and RightIcon are created in
            // the same InitPresenterView call, so they exist whenever Control does.
            if (Control != null)
            {
                TitleLabel.SetBinding(Label.TextProperty, new Binding(bindingPath, source: this));
                TitleLabel.SetBinding(Label.TextColorProperty, new Binding(TextColorProperty.PropertyName, source: this));
                // The arrow icon follows TextColor too, so both the label and the icon change
                // color together.
                RightIcon.SetBinding(SvgView.ImageColorProperty, new Binding(TextColorProperty.PropertyName, source: this));
                Control.SetBinding(Button.CommandProperty, new Binding(nameof(ClickCommand), source: this));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// SelectedItem is assigned before the command runs, so the command sees the new selection;
        /// the command also receives the item as its parameter.
        /// </summary>
        public void OnItemSelected (object item) {
            SelectedItem = item;

            if (ItemSelectedCommand != null && ItemSelectedCommand.CanExecute(item))
            {
                ItemSelectedCommand.Execute(item);
            }

            // Only KeyValueDto choices are forwarded to the validatable object; other item types
            // update only the selection and the command.
            if (item is KeyValueDto keyValueDto) {
                SetGenericValue (keyValueDto);
            }
        }

        /// <summary>
        /// Passed to the dialog as OnDialogClosed, so closing the dialog without a choice changes
        /// nothing here.
        /// </summary>
        public void OnDialogClosed () { }

        void SetGenericValue (object item) {

            // Writes only when a ValidatableObject is set and IsValidatableProperty accepts it.
            if (ValidatableObject != null && ValidatableObject.IsValidatableProperty())
            {
                var currentType = ValidatableObject.GetType();
                // The Value property is looked up by name on the runtime type; if there is none,
                // nothing is written. If its type cannot accept a KeyValueDto,
                // PropertyInfo.SetValue throws.
                PropertyInfo prop = currentType.GetProperty("Value");
                if (prop != null)
                {
                    prop.SetValue(ValidatableObject, item);
                }
            }
        }
        #endregion
    }
}
