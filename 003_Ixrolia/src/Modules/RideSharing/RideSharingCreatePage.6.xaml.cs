using Ixrolia.Core.ViewModel;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.RideSharing.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;

namespace Ixrolia.Modules.RideSharing
{
    public partial class RideSharingCreatePage : BaseViewPage
    {
        private sealed partial class wv
        {
            internal object LoadDataTemplate()
            {
                // Row 0 holds the title and the check icon; row 1 is a fixed one-unit line where
                // both separators overlap, and only one of them shows at a time.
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

                var titleLabel = new Label14
                {
                    Margin = new Thickness(30, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                titleLabel.SetBinding(Label.TextProperty, new TypedBinding<RideConditionDto, string>(
                    GetTitle,
                    SetTitle,
                    new[] { new Tuple<Func<RideConditionDto, object>, string>(GetTitleSource, "Title") }));
                grid.Children.Add(titleLabel);

                var innerSeparator = new BoxView
                {
                    Margin = new Thickness(15, 0),
                    HeightRequest = 1
                };
                Grid.SetRow(innerSeparator, 1);
                Grid.SetColumnSpan(innerSeparator, 2);
                innerSeparator.SetBinding(VisualElement.IsVisibleProperty, new TypedBinding<RideConditionDto, bool>(
                    GetIsLastItem,
                    iyo,
                    new[] { new Tuple<Func<RideConditionDto, object>, string>(iyp, "IsLastItem") })
                {
                    // The reversed flag shows this inset separator on every row except the last
                    // one, so adjacent rows are divided by a line that stops 15 units short of
                    // each edge.
                    Converter = (IValueConverter)FindResource("BoolToReverseConverter")
                });
                innerSeparator.Color = (Color)FindResource("SeparatorColor");
                grid.Children.Add(innerSeparator);

                // With no margin, the separator under the last row spans the full width; it is
                // bound to IsLastItem directly, so it is the counterpart of the inset line above.
                var lastSeparator = new BoxView { HeightRequest = 1 };
                Grid.SetRow(lastSeparator, 1);
                Grid.SetColumnSpan(lastSeparator, 2);
                lastSeparator.SetBinding(VisualElement.IsVisibleProperty, new TypedBinding<RideConditionDto, bool>(
                    iyq,
                    iyr,
                    new[] { new Tuple<Func<RideConditionDto, object>, string>(iys, "IsLastItem") }));
                lastSeparator.Color = (Color)FindResource("SeparatorColor");
                grid.Children.Add(lastSeparator);

                // Both icons share column 1 and the same size and margins; only their visibility
                // bindings differ, so exactly one box appears for any IsSelected value.
                var checkedIcon = new SvgView { Margin = new Thickness(0, 20, 20, 20), HorizontalOptions = LayoutOptions.EndAndExpand, Image = "CheckboxChecked.svg", IsDefaultColor = true, SvgHeight = 20, SvgWidth = 20, VerticalOptions = LayoutOptions.Center };
                Grid.SetColumn(checkedIcon, 1);
                checkedIcon.SetBinding(VisualElement.IsVisibleProperty, new TypedBinding<RideConditionDto, bool>(
                    iyt,
                    iyu,
                    new[] { new Tuple<Func<RideConditionDto, object>, string>(iyv, "IsSelected") }));
                grid.Children.Add(checkedIcon);

                var uncheckedIcon = new SvgView { Margin = new Thickness(0, 20, 20, 20), HorizontalOptions = LayoutOptions.EndAndExpand, Image = "CheckboxUnchecked.svg", IsDefaultColor = true, SvgHeight = 20, SvgWidth = 20, VerticalOptions = LayoutOptions.Center };
                Grid.SetColumn(uncheckedIcon, 1);
                uncheckedIcon.SetBinding(VisualElement.IsVisibleProperty, new TypedBinding<RideConditionDto, bool>(
                    iyw,
                    iyx,
                    new[] { new Tuple<Func<RideConditionDto, object>, string>(iyy, "IsSelected") })
                {
                    // The reversed flag shows the unchecked box only when IsSelected is false.
                    Converter = (IValueConverter)FindResource("BoolToReverseConverter")
                });
                grid.Children.Add(uncheckedIcon);

                return grid;
            }

            /// <summary>
            /// Lookup order matters: the nearest ancestor that defines the key wins, and
            /// application resources are only a fallback. A missing key throws rather than
            /// returning null, so the casts above never receive null for a key that is absent.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }

                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            /// <summary>
            /// The second tuple item tells the binding whether a value was found; a null source
            /// returns (null, false), so the label falls back instead of showing an empty title.
            /// </summary>
            private static ValueTuple<String, Boolean> GetTitle(global::Ixrolia.Modules.RideSharing.Models.RideConditionDto b)
            {
                var a = b;
                if (b is global::Ixrolia.Modules.RideSharing.Models.RideConditionDto) return new ValueTuple<String, Boolean>(a.Title, true);
                return default(ValueTuple<String, Boolean>);
            }

            /// <summary>
            /// A two-way write only reaches Title when there is a source; with null nothing
            /// happens.
            /// </summary>
            private static void SetTitle(global::Ixrolia.Modules.RideSharing.Models.RideConditionDto b, String c)
            {
                var a = b;
                if (b is global::Ixrolia.Modules.RideSharing.Models.RideConditionDto)
                {
                    a.Title = c;
                    return;
                }

            }

            /// <summary>
            /// The source object itself is the part that raises change notification for "Title".
            /// </summary>
            private static Object GetTitleSource(global::Ixrolia.Modules.RideSharing.Models.RideConditionDto b)
            {
                return b;
            }

            /// <summary>
            /// Returns (false, false) for a null source, so the binding treats the value as not
            /// found rather than as "not last".
            /// </summary>
            private static ValueTuple<Boolean, Boolean> GetIsLastItem(global::Ixrolia.Modules.RideSharing.Models.RideConditionDto b)
            {
                var a = b;
                if (b is global::Ixrolia.Modules.RideSharing.Models.RideConditionDto) return new ValueTuple<Boolean, Boolean>(a.IsLastItem, true);
                return default(ValueTuple<Boolean, Boolean>);
            }
        }
    }
}
