/*
 * A borderless picker control that asks for a selection dialog by sending an event rather than
 * showing a picker itself. Tapping runs ClickCommand, which packs the items, templates, title and
 * current selection into a DialogContentDto and sends it. The dialog reports back through
 * OnItemSelected, which stores SelectedItem and then runs SelectCommand. The label shows the
 * property of the selected item named by DisplayBindingPath.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BorderlessPicker : ContentView
    {
        /// <summary>
        /// A plain property with no change notification, so it is assigned in the constructor
        /// before InitializeComponent runs.
        /// </summary>
        public ICommand ClickCommand { get; set; }
        /// <summary>
        /// Default path "Text1". The label binding is built only in the DisplayBindingPath setter,
        /// so this default alone creates no binding here.
        /// </summary>
        private string displayBindingPath = "Text1";
        public static readonly BindableProperty DialogTitleProperty =
           BindableProperty.Create(nameof(DialogTitle), typeof(string), typeof(BorderlessPicker), null, BindingMode.TwoWay);

        public string DialogTitle
        {
            get => (string)GetValue(DialogTitleProperty);
            set => SetValue(DialogTitleProperty, value);
        }

        public string DisplayBindingPath
        {
            get
            {
                return displayBindingPath;
            }
            set
            {
                if (displayBindingPath != value)
                {
                    displayBindingPath = value;
                    // For example, a path of "Name" binds the label text to SelectedItem.Name.
                    // Using source this makes the binding read from the control and ignore its
                    // BindingContext.
                    lb_title.SetBinding(Label.TextProperty, new Binding($"SelectedItem.{DisplayBindingPath}", source: this));
                }
            }
        }

        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(BorderlessPicker), null, BindingMode.OneWay);
        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        public static readonly BindableProperty SelectCommandProperty =
            BindableProperty.Create(nameof(SelectCommand), typeof(ICommand), typeof(BorderlessPicker), null, BindingMode.OneWay);
        public ICommand SelectCommand
        {
            get => (ICommand)GetValue(SelectCommandProperty);
            set => SetValue(SelectCommandProperty, value);
        }

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BorderlessPicker), null, BindingMode.OneWay);
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(BorderlessPicker), null, BindingMode.TwoWay);
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public static readonly BindableProperty HasArrowProperty =
           BindableProperty.Create(nameof(HasArrow), typeof(bool), typeof(BorderlessPicker), true, BindingMode.TwoWay);

        public bool HasArrow
        {
            get => (bool)GetValue(HasArrowProperty);
            set => SetValue(HasArrowProperty, value);
        }

        public BorderlessPicker()
        {
            ClickCommand = new CustomCommand(() =>
            {
                // A dialog is requested only when ItemsSource is an IList with at least two items.
                // With zero or one item, or a non-list enumerable, a tap does nothing.
                if (ItemsSource is IList items && items.Count > 1)
                {
                    // The event name is "ShowDialog_" followed by the current page id, which
                    // scopes the request to that page. OnItemSelected and OnDialogClosed are
                    // passed along as callbacks.
                    Utility.Event.Send(
                        $"ShowDialog_{Utility.NavigationManager.GetCurrentPageId()}",
                        new DialogContentDto
                        {
                            Items = ItemsSource,
                            ItemTemplate = Utility.DialogManager.GetDialogItemTemplate(),
                            HeaderTemplate = HeaderTemplate,
                            OnSelectedChanged = OnItemSelected,
                            DisplayBindingPath = DisplayBindingPath,
                            SelectedItem = SelectedItem,
                            SelectedItemTemplate = Utility.DialogManager.GetDialogSelectedItemTemplate(),
                            DialogTitle = DialogTitle,
                            OnDialogClosed = OnDialogClosed
                        }
                    );
                }
            });

            InitializeComponent();
        }

        public void OnDialogClosed()
        {
        }

        public void OnItemSelected(object item)
        {
            // The item is stored before the command runs, so SelectCommand sees the new
            // SelectedItem. If CanExecute returns false, the selection is still kept.
            SelectedItem = item;
            if (SelectCommand != null && SelectCommand.CanExecute(item))
            {
                SelectCommand.Execute(item);
            }
        }
    }
}
