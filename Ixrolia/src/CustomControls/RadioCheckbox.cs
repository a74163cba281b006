/*
 * Builds a tappable selection control as a one-row grid: column 0 stacks a checked and an
 * unchecked SVG image whose visibility follows IsSelected, and column 1 holds a view created from
 * LabelTemplate. A tap anywhere on the grid flips IsSelected and then runs SelectCommand with
 * SelectCommandParameter if it can execute. ControlType swaps both image paths between checkbox
 * and radio artwork. ControlColumnSpacing drives the grid's column spacing. The constructor binds
 * each of these to the control's own bindable properties, so later property changes reach the grid
 * and images directly.
 */
using System.Windows.Input;
using Ixrolia.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    public class RadioCheckbox : ContentView
    {
        public static readonly BindableProperty SelectCommandParameterProperty
            = BindableProperty.Create(nameof(SelectCommandParameter), typeof(object), typeof(RadioCheckbox));

        public static readonly BindableProperty SelectCommandProperty
            = BindableProperty.Create(nameof(SelectCommand), typeof(ICommand), typeof(RadioCheckbox));

        public static readonly BindableProperty ControlColumnSpacingProperty
            = BindableProperty.Create(nameof(ControlColumnSpacing), typeof(double), typeof(RadioCheckbox), 10.0);

        /// <summary>
        /// These defaults are the radio images, matching ControlType's default of Radio;
        /// TypeChanged runs only when ControlType changes, so a control that never sets ControlType
        /// gets its images from these defaults.
        /// </summary>
        public static readonly BindableProperty UnCheckedSvgPathProperty
            = BindableProperty.Create(nameof(UnCheckedSvgPath), typeof(string), typeof(RadioCheckbox), "RadioUnchecked.svg");
        public static readonly BindableProperty CheckedSvgPathProperty
            = BindableProperty.Create(nameof(CheckedSvgPath), typeof(string), typeof(RadioCheckbox), "RadioChecked.svg");
        /// <summary>
        /// Two-way by default, so the flip done on tap is pushed back to a bound source without the
        /// binding asking for it.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(RadioCheckbox), false, BindingMode.TwoWay);

        public Grid MainLayout { get; set; }

        public static readonly BindableProperty LabelTemplateProperty =
            BindableProperty.Create(nameof(LabelTemplate), typeof(DataTemplate), typeof(RadioCheckbox), null, propertyChanged: DataTemplateChanged);

        /// <summary>
        /// Creates the template's content and places its root view in column 1, row 0, beside the
        /// images. The template must produce a View or a ViewCell: for anything else the as-cast
        /// yields null and reading .View throws. A null new value adds nothing.
        /// </summary>
        static void DataTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if(bindable is RadioCheckbox radioCheckbox && newValue is DataTemplate dataTemplate)
            {
                var dataTemplateView = dataTemplate.CreateContent();
                var bindableView = dataTemplateView is View ? dataTemplateView as View : (dataTemplateView as ViewCell).View;
                radioCheckbox.MainLayout.Children.Add(bindableView, 1, 0);
            }
        }

        public static readonly BindableProperty ControlTypeProperty
            = BindableProperty.Create(nameof(ControlType), typeof(RadioType), typeof(RadioCheckbox), RadioType.Radio, propertyChanged: TypeChanged);

        /// <summary>
        /// Writes both image paths for the chosen type; any value other than Checkbox gets the
        /// radio pair. Because it overwrites CheckedSvgPath and UnCheckedSvgPath, custom paths must
        /// be set after ControlType changes or they are replaced.
        /// </summary>
        private static void TypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RadioCheckbox radioCheckbox && newValue is RadioType radioTypeValue)
                switch (radioTypeValue)
                {
                    case RadioType.Checkbox:
                        radioCheckbox.CheckedSvgPath = "CheckboxChecked.svg";
                        radioCheckbox.UnCheckedSvgPath = "CheckboxUnchecked.svg";
                        break;
                    case RadioType.Radio:
                        radioCheckbox.CheckedSvgPath = "RadioChecked.svg";
                        radioCheckbox.UnCheckedSvgPath = "RadioUnchecked.svg";
                        break;
                    default:
                        radioCheckbox.CheckedSvgPath = "RadioChecked.svg";
                        radioCheckbox.UnCheckedSvgPath = "RadioUnchecked.svg";
                        break;

                }
        }
        public RadioCheckbox()
        {
             // The literal spacing of 10 is replaced at once by the binding below, whose property
             // default is also 10.
             MainLayout = new Grid()
             {
                 Padding = 0,
                 RowSpacing = 0,
                 ColumnSpacing = 10,
            };
            MainLayout.SetBinding(Grid.ColumnSpacingProperty, new Binding(nameof(ControlColumnSpacing), source: this));
            MainLayout.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // IsSelected is flipped before SelectCommand runs, so the command already sees
                    // the new state on the control or on a two-way bound source.
                    SetValue(IsSelectedProperty, !IsSelected);
                    if (SelectCommand != null && SelectCommand.CanExecute(SelectCommandParameter))
                    {
                        SelectCommand.Execute(SelectCommandParameter);
                    }
                })
            });
            // Both columns size to their content: column 0 to the 20x20 image, column 1 to the
            // label view.
            MainLayout.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = GridLength.Auto
            });

            MainLayout.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = GridLength.Auto
            });
            var checkedImage = new SvgView
            {
                IsDefaultColor = true,
                SvgWidth = 20,
                SvgHeight = 20,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
            };
            var unCheckedImage = new SvgView
            {
                IsDefaultColor = true,
                SvgWidth = 20,
                SvgHeight = 20,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
            };
            // The checked image is visible when IsSelected is true; the unchecked image gets the
            // same IsSelected value passed through BoolToReverseConverter.
            checkedImage.SetBinding(SvgView.ImageProperty, new Binding(nameof(CheckedSvgPath), source: this));
            checkedImage.SetBinding(SvgView.IsVisibleProperty, new Binding(nameof(IsSelected), source: this));

            unCheckedImage.SetBinding(SvgView.ImageProperty, new Binding(nameof(UnCheckedSvgPath), source: this));
            unCheckedImage.SetBinding(SvgView.IsVisibleProperty, new Binding(nameof(IsSelected), converter: new BoolToReverseConverter(), source: this));

            // Both images go into the same cell and overlap, so only their visibility decides
            // which one shows.
            MainLayout.Children.Add(checkedImage, 0, 0);
            MainLayout.Children.Add(unCheckedImage, 0, 0);

            Content = MainLayout;
        }
        public object SelectCommandParameter
        {
            get { return GetValue(SelectCommandParameterProperty); }
            set { SetValue(SelectCommandParameterProperty, value); }
        }

        public ICommand SelectCommand
        {
            get { return (ICommand)GetValue(SelectCommandProperty); }
            set { SetValue(SelectCommandProperty, value); }
        }

        public double ControlColumnSpacing
        {
            get { return (double)GetValue(ControlColumnSpacingProperty); }
            set { SetValue(ControlColumnSpacingProperty, value); }
        }

        public string UnCheckedSvgPath
        {
            get { return (string)GetValue(UnCheckedSvgPathProperty); }
            set { SetValue(UnCheckedSvgPathProperty, value); }
        }

        public string CheckedSvgPath
        {
            get { return (string)GetValue(CheckedSvgPathProperty); }
            set { SetValue(CheckedSvgPathProperty, value); }
        }

        public DataTemplate LabelTemplate
        {
            get { return (DataTemplate)GetValue(LabelTemplateProperty); }
            set { SetValue(LabelTemplateProperty, value); }
        }


        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public RadioType ControlType
        {
            get { return (RadioType)GetValue(ControlTypeProperty); }
            set { SetValue(ControlTypeProperty, value); }
        }
    }
}
