using FFImageLoading;
using Ixrolia.Core.Behaviors;
using Ixrolia.Core.View;
using Ixrolia.Core.Extensions;
using Ixrolia.Interfaces;
using Xamarin.Forms;
using Ixrolia.Models;
using Ixrolia.Globalization;
using MvvmHelpers;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private sealed partial class aqk
        {
            /// <summary>
            /// Builds the dashboard section as one vertical StackLayout: a three-column shortcut
            /// grid, a divider line, then a horizontally scrolling campaign row. Every binding path
            /// resolves against the inherited BindingContext, so the view model must expose these
            /// property names or the bindings fail silently.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout layout = new StackLayout();
                Grid grid1 = new Grid();
                grid1.SetValue(Layout.PaddingProperty, new Thickness(20.0, 0.0, 20.0, 0.0));
                // Three equal star columns split the width left after the 20-unit side padding and
                // two 18-unit gaps, so each shortcut gets the same share on any screen width.
                grid1.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                });
                grid1.SetValue(Grid.ColumnSpacingProperty, 18.0);
                grid1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                // The whole shortcut grid hides together when HasExternalService is false; the
                // divider below binds to the same path so no orphan line is left above the
                // campaigns.
                grid1.SetBinding(VisualElement.IsVisibleProperty, new Binding()
                {
                    Path = "HasExternalService"
                });
                grid1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);

                StackLayout
                    stackLayout = new StackLayout();
                stackLayout.SetValue(Grid.ColumnProperty, 0);
                stackLayout.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                // The recognizer sits on the StackLayout rather than the icon, so tapping either
                // the icon or its caption runs the command.
                TapGestureRecognizer gestureRecognizer = new TapGestureRecognizer();
                gestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding()
                {
                    Path = "VelledorLifeCommand"
                });
                stackLayout.GestureRecognizers.Add(gestureRecognizer);
                CustomControls.SvgView svgView = new CustomControls.SvgView();
                svgView.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                // The icon names are resource file names that SvgView must find; renaming a file
                // without changing this string leaves the shortcut without its image.
                svgView.SetValue(CustomControls.SvgView.ImageProperty, "VelledorLife.svg");
                svgView.SetValue(CustomControls.SvgView.IsDefaultColorProperty, true);
                // Height and width are both 90 so the icon renders square and all three columns
                // line up.
                svgView.SetValue(CustomControls.SvgView.SvgHeightProperty, 90);
                svgView.SetValue(CustomControls.SvgView.SvgWidthProperty, 90);
                stackLayout.Children.Add(svgView);
                CustomControls.Label12
                    label12 = new CustomControls.Label12();
                // The 8-unit top margin is the only gap between icon and caption, since the
                // default StackLayout spacing is not changed here.
                label12.SetValue(View.MarginProperty, new Thickness(0.0, 8.0, 0.0, 0.0));
                label12.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label12.SetValue(Label.TextProperty, "Velledor Life");
                label12.SetValue(Label.TextColorProperty, Color.Black);
                label12.SetDynamicResource(Label.FontFamilyProperty, "RegularFont");
                stackLayout.Children.Add(label12);
                grid1.Children.Add(stackLayout);

                StackLayout stackLayout1 = new StackLayout();
                stackLayout1.SetValue(Grid.ColumnProperty, 1);
                stackLayout1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                TapGestureRecognizer gestureRecognizer2 = new TapGestureRecognizer();
                gestureRecognizer2.SetBinding(TapGestureRecognizer.CommandProperty, new Binding()
                {
                    Path = "ExternalServiceCommand"
                });
                stackLayout1.GestureRecognizers.Add(gestureRecognizer2);
                CustomControls.SvgView svgView1 = new CustomControls.SvgView();
                svgView1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                svgView1.SetValue(CustomControls.SvgView.ImageProperty, "InsuranceIcon.svg");
                svgView1.SetValue(CustomControls.SvgView.IsDefaultColorProperty, true);
                svgView1.SetValue(CustomControls.SvgView.SvgHeightProperty, 90);
                svgView1.SetValue(CustomControls.SvgView.SvgWidthProperty, 90);
                stackLayout1.Children.Add(svgView1);
                CustomControls.Label12  label12_1 = new CustomControls.Label12();
                label12_1.SetValue(View.MarginProperty, new Thickness(0.0, 8.0, 0.0, 0.0));
                label12_1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label12_1.SetValue(Label.TextProperty, "Sigortayeri");
                label12_1.SetValue(Label.TextColorProperty, Color.Black);
                label12_1.SetDynamicResource(Label.FontFamilyProperty, "RegularFont");
                stackLayout1.Children.Add(label12_1);
                grid1.Children.Add(stackLayout1);

                StackLayout stackLayout2 = new StackLayout();
                stackLayout2.SetValue(Grid.ColumnProperty, 2);
                stackLayout2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                TapGestureRecognizer gestureRecognizer3 = new TapGestureRecognizer();
                gestureRecognizer3.SetBinding(TapGestureRecognizer.CommandProperty, new Binding()
                {
                    Path = "SpecialOffersCommand"
                });
                stackLayout2.GestureRecognizers.Add(gestureRecognizer3);
                CustomControls.SvgView svgView2 = new CustomControls.SvgView();
                svgView2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                svgView2.SetValue(CustomControls.SvgView.ImageProperty, "AllIcon.svg");
                svgView2.SetValue(CustomControls.SvgView.IsDefaultColorProperty, true);
                svgView2.SetValue(CustomControls.SvgView.SvgHeightProperty, 90);
                svgView2.SetValue(CustomControls.SvgView.SvgWidthProperty, 90);
                stackLayout2.Children.Add(svgView2);
                CustomControls.Label12 label12_2 = new CustomControls.Label12();
                label12_2.SetValue(View.MarginProperty, new Thickness(0.0, 8.0, 0.0, 0.0));
                label12_2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label12_2.SetValue(Label.TextProperty, "Tümü");
                label12_2.SetValue(Label.TextColorProperty, Color.Black);
                label12_2.SetDynamicResource(Label.FontFamilyProperty, "RegularFont");
                stackLayout2.Children.Add(label12_2);
                grid1.Children.Add(stackLayout2);
                layout.Children.Add(grid1);

                BoxView boxView = new BoxView();
                // A single Thickness(20, 16) value means 20 left and right and 16 top and bottom,
                // so the line lines up with the grid's 20-unit padding.
                boxView.SetValue(View.MarginProperty, new Thickness(20.0, 16.0));
                // The three equal components give a light grey, opaque at alpha 1.0.
                boxView.SetValue(VisualElement.BackgroundColorProperty, new Color(0.8980392217636108, 0.8980392217636108, 0.8980392217636108, 1.0));
                boxView.SetValue(VisualElement.HeightRequestProperty, 1.0);
                // Bound to the same flag as the grid so both disappear together.
                boxView.SetBinding(VisualElement.IsVisibleProperty, new Binding()
                {
                    Path = "HasExternalService"
                });
                layout.Children.Add(boxView);

                CustomControls.CustomScrollView customScrollView = new CustomControls.CustomScrollView();
                // Automation ids are matched by UI tests; changing either string breaks those
                // lookups.
                customScrollView.SetValue(Element.AutomationIdProperty, "DashboardPage_Campaigns_ScrollView");
                // Bounce and content adjustment are turned off through properties of the custom
                // scroll view, whose platform handling is not part of standard ScrollView.
                customScrollView.SetValue(CustomControls.CustomScrollView.EnableBouncesProperty, false);
                customScrollView.SetValue(CustomControls.CustomScrollView.EnableContentAdjustProperty, false);
                customScrollView.SetValue(ScrollView.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Never);
                customScrollView.SetValue(ScrollView.OrientationProperty, ScrollOrientation.Horizontal);
                customScrollView.SetValue(ScrollView.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Never);
                // BindableLayout creates one child per item in Campaigns all at once, with no
                // virtualization, so a long list builds every card up front. An empty or null
                // source leaves the row with no cards.
                StackLayout
                    stackLayout3 = new StackLayout();
                stackLayout3.SetValue(Layout.PaddingProperty, new Thickness(20.0, 0.0));
                stackLayout3.SetValue(Element.AutomationIdProperty, "DashboardPage_Campaigns_Layout");
                // The item template is looked up as a dynamic resource, so "CampaignItemTemplate"
                // must exist in an ancestor's or the application's resources; it is applied again
                // if that resource changes.
                stackLayout3.SetDynamicResource(BindableLayout.ItemTemplateProperty, "CampaignItemTemplate");
                stackLayout3.SetBinding(BindableLayout.ItemsSourceProperty, new Binding()
                {
                    Path = "Campaigns"
                });
                // The fixed 225 height sets the row's height; cards taller than this are clipped,
                // since the scroll view only scrolls horizontally.
                stackLayout3.SetValue(VisualElement.HeightRequestProperty, 225.0);
                stackLayout3.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                stackLayout3.SetValue(StackLayout.SpacingProperty, 10.0);
                customScrollView.Content = stackLayout3;
                layout.Children.Add(customScrollView);
                return layout;
            }
        }
    }
}
