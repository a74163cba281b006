/*
 * Builds a radio group whose items are laid out by a flex-layout repeater. The constructor
 * installs a default item template, then binds the repeater's orientation, items source, template,
 * selection command and selection mode to the group's own properties, so values set on the group
 * flow on to the repeater, which becomes the control's content. Each generated row stacks a
 * checked and an unchecked SVG icon in one cell, with the item's text beside it and a separator
 * line below.
 */
using Xamarin.Forms;
using Ixrolia.Styles;

namespace Ixrolia.CustomControls
{
    public class CustomFlexRadioGroup : CustomRadioGroup
    {
        /// <summary>
        /// Each read builds a new DataTemplate. Its factory runs once per item: icon paths, margins
        /// and separator visibility bind to this group (source: this), while Text and IsSelected
        /// bind to the item's own binding context.
        /// </summary>
        DataTemplate DefaultItemTemplate
        {
            get => new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    ColumnSpacing = 10,
                    Padding = 0,
                    RowSpacing = 0
                };

                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });

                grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                // The second row is one unit tall and holds only the separator line.
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1) });

                // Labels
                Label label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 20, 20, 20)
                };
                BoxView boderView = new BoxView
                {
                    Color = IxroliaColors.SeparatorColor,
                    HeightRequest = 1
                };
                // The separator line is shown or hidden by the group's ShowBorder value.
                boderView.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ShowBorder), source: this));
                SvgView imgSelected = new SvgView
                {
                    IsDefaultColor = true,
                    SvgWidth = 20,
                    SvgHeight = 20,
                    VerticalOptions = LayoutOptions.Center,
                };
                SvgView imgUnselected = new SvgView
                {
                    IsDefaultColor = true,
                    SvgWidth = 20,
                    SvgHeight = 20,
                    VerticalOptions = LayoutOptions.Center,
                };

                imgSelected.SetBinding(SvgView.ImageProperty, new Binding(nameof(CheckedSvgPath), source: this));
                imgUnselected.SetBinding(SvgView.MarginProperty, new Binding(nameof(SvgMargin), source: this));
                imgSelected.SetBinding(SvgView.MarginProperty, new Binding(nameof(SvgMargin), source: this));
                // The two icons take their opacity from the item's IsSelected through
                // BoolToOpacityConverter, the unchecked icon passing true as the converter
                // parameter.
                imgSelected.SetBinding(SvgView.OpacityProperty, new Binding("IsSelected", converter: new Converters.BoolToOpacityConverter()));
                imgUnselected.SetBinding(SvgView.ImageProperty, new Binding(nameof(UnCheckedSvgPath), source: this));
                imgUnselected.SetBinding(SvgView.OpacityProperty, new Binding("IsSelected", converter: new Converters.BoolToOpacityConverter(), converterParameter: true));
                label.SetBinding(Label.TextProperty, new Binding("Text"));

                // Both icons share cell (0,0); the unchecked one is added later, so it is drawn
                // above the checked one.
                grid.Children.Add(imgSelected, 0, 0);
                grid.Children.Add(imgUnselected, 0, 0);
                grid.Children.Add(label, 1, 0);
                grid.Children.Add(boderView, 0, 1);

                // Spanning both columns stretches the separator under the icon and the text.
                Grid.SetColumnSpan(boderView, 2);
                return grid;
            });
        }

        RepeaterViewFlexLayout Repeater { get; set; }

        public CustomFlexRadioGroup()
        {
            // The template is assigned before the binding further down, so the repeater picks up
            // this default, and a template set on the group later reaches it through the same
            // binding.
            ItemTemplate = DefaultItemTemplate;
            Repeater = new RepeaterViewFlexLayout();
            Repeater.SetBinding(RepeaterViewFlexLayout.ItemOrientationProperty, new Binding(nameof(ItemOrientation), source: this));
            Repeater.SetBinding(RepeaterViewFlexLayout.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: this));
            Repeater.SetBinding(RepeaterViewFlexLayout.ItemTemplateProperty, new Binding(nameof(ItemTemplate), source: this));
            Repeater.SetBinding(RepeaterViewFlexLayout.ItemSelectCommandProperty, new Binding(nameof(ItemSelectedCommand), source: this));
            Repeater.SetBinding(RepeaterViewFlexLayout.SelectionModeProperty, new Binding(nameof(SelectionMode), source: this));
            Content = Repeater;
        }
    }
}
