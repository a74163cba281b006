/*
 * A picker control that shows the chosen item's text in a label and opens a selection dialog by
 * sending a message that carries its items, templates and callbacks. When the dialog reports a
 * choice, OnItemSelected stores the item in SelectedItem. If a validatable object is bound, it
 * also copies one property of the item, named by ValueBindingPath, into that object's Value
 * property through reflection. When the dialog closes, the object's Validate method is invoked by
 * reflection, and the label animation is chosen by whether Value is null. The label text is bound
 * to "SelectedItem." plus DisplayBindingPath, so it follows every SelectedItem change.
 */
using System;
using System.Collections;
using Ixrolia.Core.Validation;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class IconablePicker : BaseControlContentView
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            "SelectedItem",
            typeof(object),
            typeof(IconablePicker), default(object), BindingMode.OneWay, null, SelectedItemChanged, null, null,
            default(BindableProperty.CreateDefaultValueDelegate));

        /// <summary>
        /// Runs after SelectedItem changes. A non-null item plays the has-value unfocus animation,
        /// and clearing it to null plays the placeholder animation.
        /// </summary>
        private static void SelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IconablePicker p)
            {
                if (newValue != null)
                {
                    p.UnFocusAnimationHasValue();
                }
                else
                {
                    p.UnFocusPlaceHolderAnimation();
                }
            }
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// A plain field, not a bindable property, so it cannot be set through a binding. Its
        /// default "Text1" names the item property shown in the label and passed to the dialog.
        /// </summary>
        private string displayBindingPath = "Text1";

        public string DisplayBindingPath
        {
            get => displayBindingPath;
            set
            {
                // Rebinding only on a real change keeps the label binding in place when the same
                // path is assigned again.
                if (displayBindingPath != value)
                {
                    displayBindingPath = value;
                    BindPresenterView();
                }
            }
        }

        /// <summary>
        /// Defaults to "Id", the name of the item property whose value SetGenericValue writes into
        /// the validatable object.
        /// </summary>
        public static readonly BindableProperty ValueBindingPathProperty = BindableProperty.Create(
            "ValueBindingPath",
            typeof(string),
            typeof(IconablePicker), "Id", BindingMode.OneWay, null, null, null, null,
            default(BindableProperty.CreateDefaultValueDelegate));

        public string ValueBindingPath
        {
            get => (string) GetValue(ValueBindingPathProperty);
            set => SetValue(ValueBindingPathProperty, value);
        }

        /// <summary>
        /// TwoWay. When a new non-null object arrives, ValidationChanged binds IsValid and
        /// ErrorMessage to it. Setting null leaves the previous bindings in place.
        /// </summary>
        public static readonly BindableProperty ValidatableObjectProperty = BindableProperty.Create(
            "ValidatableObject",
            typeof(object),
            typeof(IconablePicker), default(object), BindingMode.TwoWay, null, ValidationChanged, null, null,
            default(BindableProperty.CreateDefaultValueDelegate));

        public object ValidatableObject
        {
            get => GetValue(ValidatableObjectProperty);
            set => SetValue(ValidatableObjectProperty, value);
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            "ItemsSource",
            typeof(IEnumerable),
            typeof(IconablePicker), default(IEnumerable), BindingMode.OneWay, null, null, null, null,
            default(BindableProperty.CreateDefaultValueDelegate));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly BindableProperty DialogTitleProperty = BindableProperty.Create(
            "DialogTitle",
            typeof(string),
            typeof(IconablePicker), default(string), BindingMode.TwoWay, null, null, null, null,
            default(BindableProperty.CreateDefaultValueDelegate));

        public string DialogTitle
        {
            get => (string) GetValue(DialogTitleProperty);
            set => SetValue(DialogTitleProperty, value);
        }

        /// <summary>
        /// Defaults to true and is only forwarded to the dialog in FocusImplementation.
        /// </summary>
        public static readonly BindableProperty ShouldClosePreviousPopupProperty = BindableProperty.Create(
            "ShouldClosePreviousPopup",
            typeof(bool),
            typeof(IconablePicker), true, BindingMode.OneWay, null, null, null, null,
            default(BindableProperty.CreateDefaultValueDelegate));

        public bool ShouldClosePreviousPopup
        {
            get => (bool) GetValue(ShouldClosePreviousPopupProperty);
            set => SetValue(ShouldClosePreviousPopupProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }
        public DataTemplate SelectedItemTemplate { get; set; }

        /// <summary>
        /// BindPresenterView runs here so the label is bound with the default path "Text1" even if
        /// DisplayBindingPath is never set.
        /// </summary>
        public IconablePicker()
        {
            ShowRightIcon = true;
            RightSvgImage = "ArrowDown.svg";
            HeightRequest = 75;
            InitDefaultTemplates();
            BindPresenterView();
        }

        private static void ValidationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IconablePicker i && newValue != null)
            {
                // Both bindings use the validatable object itself as the source, so the control's
                // IsValid and ErrorMessage track that object's properties.
                i.SetBinding(IsValidProperty, new Binding("IsValid", source: newValue));
                i.SetBinding(ErrorMessageProperty, new Binding("ErrorMessage", source: newValue));
            }
        }

        private void BindPresenterView()
        {
            // For example, with DisplayBindingPath "Name" the path becomes "SelectedItem.Name". It
            // is resolved against this control, so the label shows SelectedItem.Name and updates
            // whenever SelectedItem changes.
            string path = "SelectedItem." + DisplayBindingPath;
            Control?.SetBinding(Label.TextProperty, new Binding(path, source: this));
        }

        protected override View InjectControl()
        {
            // The label truncates long item texts at the end.
            return new Label14() {LineBreakMode = LineBreakMode.TailTruncation};
        }

        private void InitDefaultTemplates()
        {
            ItemTemplate = Utility.DialogManager.GetDialogItemTemplate();
            SelectedItemTemplate = Utility.DialogManager.GetDialogSelectedItemTemplate();
        }

        /// <summary>
        /// Passed to the dialog as OnSelectedChanged. Setting SelectedItem first triggers
        /// SelectedItemChanged, and only then does SetGenericValue run, which can throw.
        /// </summary>
        public void OnItemSelected(object item)
        {
            SelectedItem = item;
            SetGenericValue(item);
        }

        /// <summary>
        /// Passed to the dialog as OnDialogClosed. Validate is looked up by name and called with no
        /// arguments. If the object has no such public method, the call is skipped.
        /// </summary>
        public void OnDialogClosed()
        {
            if (ValidatableObject != null &&
                ValidatableObject.IsValidatableProperty()
            )
            {
                var type = ValidatableObject.GetType();
                var validate = type.GetMethod("Validate");
                validate?.Invoke(ValidatableObject, null);
            }

            // The animation depends on the validatable object's Value, not on SelectedItem. With
            // no object bound, GetGenericValue returns null, so UnFocusAnimation runs even after a
            // pick.
            if (GetGenericValue() == null)
                UnFocusAnimation();
            else
                UnFocusAnimationHasValue();
        }

        /// <summary>
        /// Acts only when the bound object is validatable and has a public Value property.
        /// Otherwise the item is kept only in SelectedItem.
        /// </summary>
        private void SetGenericValue(object item)
        {
            if (ValidatableObject != null &&
                ValidatableObject.IsValidatableProperty()
            )
            {
                var type = ValidatableObject.GetType();
                var validatableProperty = type.GetProperty("Value");
                if (validatableProperty != null)
                {
                    //eğer ValueBindingPath string olarak girilmemiş ise 
                    if (string.IsNullOrEmpty(ValueBindingPath))
                    {
                        throw new Exception("ValueBindingPath null olamaz validatableProperty'nin değerini atamak için kullanılıyor");
                    }

                    // The item must not be null here, because its runtime type is read to find the
                    // property.
                    var itemType = item.GetType();
                    var itemProperty = itemType.GetProperty(ValueBindingPath);

                    if (itemProperty != null)
                    {
                        // For example, an item whose Id is 7, with the default path "Id", sets
                        // Value to 7. The value must be assignable to Value's type, or
                        // reflection's SetValue throws.
                        object id = itemProperty.GetValue(item);
                        validatableProperty.SetValue(ValidatableObject, id);
                    }
                    else
                    {
                        // A missing property is treated as an error rather than skipped, so a
                        // wrong path shows up on the first selection.
                        throw new Exception(
                            "ValueBindingPath bulunamadı dto içerisinde Id propertysinin olduğundan emin olun veya ValueBindingPath'in doğru olduğundan emin olun.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no object is bound, when it is not validatable, or when it has no
        /// Value property. FocusImplementation and OnDialogClosed treat that null as "no value".
        /// </summary>
        private object GetGenericValue()
        {
            object value = null;
            if (ValidatableObject != null &&
                ValidatableObject.IsValidatableProperty()
            )
            {
                var type = ValidatableObject.GetType();
                var validatableProperty = type.GetProperty("Value");
                if (validatableProperty != null)
                {
                    value = validatableProperty.GetValue(ValidatableObject);
                }
            }

            return value;
        }


        protected override void FocusImplementation()
        {
            // The message key joins "ShowDialog_" with the current page id, which ties the request
            // to the page being shown. If SelectedItem is null, the dialog receives the raw Value,
            // for example an Id, instead of an item.
            Utility.Event.Send<DialogContentDto>("ShowDialog_" + Utility.NavigationManager.GetCurrentPageId(),
                new DialogContentDto()
                {
                    Items = ItemsSource,
                    ItemTemplate = ItemTemplate,
                    OnSelectedChanged = OnItemSelected,
                    DisplayBindingPath = DisplayBindingPath,
                    SelectedItem = SelectedItem ?? GetGenericValue(),
                    SelectedItemTemplate = SelectedItemTemplate,
                    DialogTitle = DialogTitle,
                    OnDialogClosed = OnDialogClosed,
                    ShouldClosePreviousPopup = ShouldClosePreviousPopup,
                });
        }
    }
}
