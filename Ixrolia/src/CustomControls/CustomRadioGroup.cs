/*
 * Shows a list of selectable items as radio buttons, or as checkboxes when multiple selection is
 * on, by wrapping a RepeaterView that does the item rendering and selection. The group's bindable
 * properties are bound one-to-one onto the repeater, so setting them on the group reaches the
 * repeater. Unless a caller replaces it, the item template draws a checked icon and an unchecked
 * icon in the same cell, with a label and a separator line, and uses each item's IsSelected to set
 * the icons' opacity. Changing SelectionMode swaps the icon file paths that the template reads.
 */
using System;
using System.Collections;
using Ixrolia.Converters;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomRadioGroup : ContentView
    {
        public static readonly BindableProperty ItemOrientationProperty = BindableProperty.Create("ItemOrientation", typeof(StackOrientation), typeof(CustomRadioGroup), StackOrientation.Vertical);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(CustomRadioGroup));
        /// <summary>
        /// The default binding mode is TwoWay, so a binding on ItemsSource can also push a value
        /// back to its source.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(CustomRadioGroup), defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// The callback runs only when the value changes, so the default Single never triggers it;
        /// the Single icons come from the initial values of CheckedSvgPath and UnCheckedSvgPath
        /// instead.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create("SelectionMode", typeof(RepeaterSelectionMode), typeof(CustomRadioGroup), RepeaterSelectionMode.Single, propertyChanged: SelectionModeChanged);
        /// <summary>
        /// The default is 20 on the left, 15 on the top and bottom, and 0 on the right, applied to
        /// both icons of the default template.
        /// </summary>
        public static readonly BindableProperty SvgMarginProperty = BindableProperty.Create("SvgMargin", typeof(Thickness), typeof(CustomRadioGroup), new Thickness(20,15,0,15));
        /// <summary>
        /// The default template binds the separator's visibility to this value.
        /// </summary>
        public static readonly BindableProperty ShowBorderProperty = BindableProperty.Create("ShowBorder", typeof(bool), typeof(CustomRadioGroup), true);
        

        /// <summary>
        /// Forwarded to the repeater's ItemSelectCommand property in the constructor.
        /// </summary>
        public static readonly BindableProperty ItemSelectedCommandProperty = BindableProperty.Create("ItemSelectedCommand", typeof(System.Windows.Input.ICommand), typeof(CustomRadioGroup));


        /// <summary>
        /// Created in the constructor and set as Content, so all item layout and selection happen
        /// inside it.
        /// </summary>
        RepeaterView Repeater { get; set; }

        public StackOrientation ItemOrientation
        {
            get { return (StackOrientation)GetValue(ItemOrientationProperty); }
            set { SetValue(ItemOrientationProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public RepeaterSelectionMode SelectionMode
        {
            get { return (RepeaterSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        public Thickness SvgMargin
        {
            get { return (Thickness)GetValue(SvgMarginProperty); }
            set { SetValue(SvgMarginProperty, value); }
        }

        public bool ShowBorder
        {
            get { return (bool)GetValue(ShowBorderProperty); }
            set { SetValue(ShowBorderProperty, value); }
        }

        public System.Windows.Input.ICommand ItemSelectedCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(ItemSelectedCommandProperty); }
            set { SetValue(ItemSelectedCommandProperty, value); }
        }

        /// <summary>
        /// These are plain properties rather than bindable ones; the default template binds its
        /// icon images to them, and SelectionModeChanged overwrites them.
        /// </summary>
        public string CheckedSvgPath { get; set; } = "RadioChecked.svg";
        public string UnCheckedSvgPath { get; set; } = "RadioUnchecked.svg";

        /// <summary>
        /// Being expression-bodied, each read builds a new DataTemplate. Bindings with source: this
        /// tie every row to this group's settings, while bindings without a source resolve against
        /// the row's binding context.
        /// </summary>
        DataTemplate DefaultItemTemplate => new DataTemplate(() =>
        {
            var grid = new Grid { 
                Padding=0,
                ColumnSpacing = 10 ,
                RowSpacing = 0,
            };

            // Column 0 sizes to the icon, and column 1 gives the label the rest of the width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The second row is fixed at height 1 and holds only the separator line.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            

            var label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 20, 20),
            };
            var boxview = new BoxView { Color = IxroliaColors.SeparatorColor, HeightRequest = 1 };
            boxview.SetBinding(BoxView.IsVisibleProperty, new Binding("ShowBorder", source: this));

            var checkedView = new SvgView { IsDefaultColor = true, SvgWidth = 20, SvgHeight = 20, VerticalOptions = LayoutOptions.Center };
            var unCheckedView = new SvgView { IsDefaultColor = true, SvgWidth = 20, SvgHeight = 20, VerticalOptions = LayoutOptions.Center, };

            // Both icons take their margin from SvgMargin, so they stay aligned over each other.
            checkedView.SetBinding(SvgView.ImageProperty, new Binding("CheckedSvgPath", source: this));
            unCheckedView.SetBinding(SvgView.MarginProperty, new Binding("SvgMargin", source: this));
            checkedView.SetBinding(Xamarin.Forms.View.MarginProperty, new Binding("SvgMargin", source: this));

            // IsSelected has no source, so it is read from the row's binding context; the
            // converter turns it into an opacity.
            checkedView.SetBinding(Xamarin.Forms.View.OpacityProperty, new Binding("IsSelected", converter: new BoolToOpacityConverter()));
            unCheckedView.SetBinding(SvgView.ImageProperty, new Binding("UnCheckedSvgPath", source: this));
            // Passing true as the converter parameter gives the unchecked icon a different opacity
            // mapping from the checked one for the same IsSelected value.
            unCheckedView.SetBinding(Xamarin.Forms.View.OpacityProperty, new Binding("IsSelected", converter: new BoolToOpacityConverter(), converterParameter: true));

            label.SetBinding(Label.TextProperty, "Text");

            // Both icons occupy column 0 of row 0, and the unchecked one is added second, so it is
            // drawn on top; their opacities decide which one is seen.
            grid.Children.Add(checkedView, 0, 0);
            grid.Children.Add(unCheckedView, 0, 0);
            grid.Children.Add(label, 1, 0);
            grid.Children.Add(boxview, 0, 1);

            // Without the span, the separator would only run under the icon column.
            Grid.SetColumnSpan(boxview, 2);
            return grid;
        });

        public CustomRadioGroup()
        {
            // This is set before the repeater's template binding exists, and the binding then
            // carries it over; a template set later by a caller replaces it through the same
            // binding.
            ItemTemplate = DefaultItemTemplate;



            Repeater = new RepeaterView();
            Repeater.SetBinding(RepeaterView.ItemOrientationProperty, new Binding("ItemOrientation", source: this));
            Repeater.SetBinding(RepeaterView.ItemsSourceProperty, new Binding("ItemsSource", source: this));
            Repeater.SetBinding(RepeaterView.ItemTemplateProperty, new Binding("ItemTemplate", source: this));
            Repeater.SetBinding(RepeaterView.ItemSelectCommandProperty, new Binding("ItemSelectedCommand", source: this));
            Repeater.SetBinding(RepeaterView.SelectionModeProperty, new Binding("SelectionMode", source: this));


            // The group shows only the repeater; it adds no views of its own.
            this.Content = Repeater;

        }

        /// <summary>
        /// Maps the selection mode to icon file names, radio icons for Single and checkbox icons
        /// for Multiple.
        /// </summary>
        static void SelectionModeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CustomRadioGroup customGroup && newValue is RepeaterSelectionMode mode)
            {
                switch (mode)
                {
                    case RepeaterSelectionMode.Single:
                        customGroup.CheckedSvgPath = "RadioChecked.svg";
                        customGroup.UnCheckedSvgPath = "RadioUnchecked.svg";
                        break;
                    case RepeaterSelectionMode.Multiple:
                        customGroup.CheckedSvgPath = "CheckboxChecked.svg";
                        customGroup.UnCheckedSvgPath = "CheckboxUnchecked.svg";
                        break;
                    // Any other mode leaves the current icon paths as they are.
                    default:
                        break;
                }
            }
        }
    }
}
