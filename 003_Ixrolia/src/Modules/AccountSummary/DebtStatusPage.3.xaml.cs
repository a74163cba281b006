using System;
using MvvmHelpers;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    public partial class DebtStatusPage : BaseViewPage, ITabbedPageContent
    {
        private View TabBuilder()
        {
            // Paths resolve against each tab item's BindingContext, which must expose Title and
            // IsSelected.
            var textBinding = new Binding("Title");

            // The converter is looked up in this page's own Resources when the tab is built, so a
            // missing key throws here rather than at bind time.
            var textBinding1 = new Binding("IsSelected")
            {
                Converter = (IValueConverter)this.Resources["BoolToSelectedColorConverter"]
            };

            var textBinding2 = new Binding("IsSelected");

            var label = new Label14Bold()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            label.SetBinding(Label.TextProperty, textBinding);
            label.SetBinding(Label.TextColorProperty, textBinding1);

            // The underline goes in the same grid cell as the label; EndAndExpand pins it to the
            // bottom of the 40-unit row.
            var boxView = new BoxView()
            {
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Color)Application.Current
                    .Resources["PrimaryColor"],
            };
            // Only the selected tab shows its underline.
            boxView.SetBinding(VisualElement.IsVisibleProperty, textBinding2);

            var grid = new Grid()
            {
                HeightRequest = 40,
            };

            // Both states set white so a selected tab keeps the same background as the others;
            // selection shows only through the text colour and the underline.
            VisualStateManager.GetVisualStateGroups(grid).Add(
                new VisualStateGroup
                {
                    Name = "CommonStates",
                    States =
                    {
                        new VisualState
                        {
                            Name = "Normal",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = Grid.BackgroundColorProperty,
                                    Value = Color.White
                                },
                            }
                        },
                        new VisualState
                        {
                            Name = "Selected",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = Grid.BackgroundColorProperty,
                                    Value = Color.White
                                },
                            }
                        }
                    }
                });

            grid.Children.Add(label);
            grid.Children.Add(boxView);

            return grid;
        }
    }
}
