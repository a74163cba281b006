/*
 * Renders each item of a bound collection as a tappable child view stacked directly in this
 * StackLayout. OnItemsSourceChanged clears and recreates all children when ItemsSource or
 * ItemTemplate changes. It also subscribes to the source's CollectionChanged so
 * OnItemsSourceCollectionChanged can insert and remove children in place afterwards. Each child
 * from CreateChildViewFor carries a tap handler that updates ISelectable flags and runs the select
 * command, while OnSelectedItemChanged applies SelectedItem changes made elsewhere;
 * IsInternalSelectedChange keeps the two from acting on the same change. Children are created and
 * added on the calling thread.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Ixrolia.Core.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public sealed class RepeaterViewStackLayout : StackLayout
    {
        /// <summary>
        /// Raised after each child is added, on a rebuild and on incremental inserts alike.
        /// </summary>
        public event RepeaterViewItemAddedEventHandler ItemCreated;
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RepeaterViewStackLayout), default(IEnumerable), BindingMode.TwoWay,
                propertyChanged: OnItemsSourceChanged);
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterViewStackLayout), default(DataTemplate),
                propertyChanged: OnItemsSourceChanged);
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }
        public static readonly BindableProperty ItemSelectCommandProperty =
            BindableProperty.Create(nameof(ItemSelectCommand), typeof(ICommand), typeof(RepeaterViewStackLayout), default(ICommand));
        public ICommand ItemSelectCommand
        {
            get => (ICommand)GetValue(ItemSelectCommandProperty);
            set => SetValue(ItemSelectCommandProperty, value);
        }
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RepeaterViewStackLayout), default(object));
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
        /// <summary>
        /// Declared as ISelectable but exposed as object; the getter yields null for values that
        /// are not ISelectable.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
                      BindableProperty.Create(nameof(SelectedItem), typeof(ISelectable),
                          typeof(RepeaterViewStackLayout), null, BindingMode.TwoWay, null, OnSelectedItemChanged);
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty) as ISelectable;
            set => SetValue(SelectedItemProperty, value);
        }
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(RepeaterSelectionMode), typeof(RepeaterViewStackLayout), RepeaterSelectionMode.Single, BindingMode.OneWay);
        public RepeaterSelectionMode SelectionMode
        {
            get { return (RepeaterSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Shared by ItemsSource and ItemTemplate, and it returns until both are set. Existing
        /// children are cleared first, so a second change rebuilds the full set of children.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindableObject, object oldValue, object newValue)
        {
            var repeater = (RepeaterViewStackLayout)bindableObject;

            if (repeater.ItemsSource == null || repeater.ItemTemplate == null)
                return;

            // When ItemTemplate changed, oldValue is a template, so the type test skips the unhook
            // in that case.
            if (oldValue is INotifyCollectionChanged observableOld)
                observableOld.CollectionChanged -= repeater.OnItemsSourceCollectionChanged;

            if (repeater.ItemsSource is INotifyCollectionChanged observableNew)
            {
                // Removing before adding keeps a single subscription when a template change
                // re-runs this method for the same source.
                observableNew.CollectionChanged -= repeater.OnItemsSourceCollectionChanged;
                observableNew.CollectionChanged += repeater.OnItemsSourceCollectionChanged;
            }

            // Clearing before the loop makes every call a full rebuild rather than an append.
            repeater.Children.Clear();
            foreach (var item in repeater.ItemsSource)
            {
                var view = repeater.CreateChildViewFor(item);
                repeater.Children.Add(view);
                repeater.OnItemCreated(view);
            }

        }
        private void OnItemCreated(View view)
        {
            ItemCreated?.Invoke(this, new RepeaterViewItemAddedEventArgs(view, view.BindingContext));
        }
        private bool IsInternalSelectedChange { get; set; }
        /// <summary>
        /// Builds the child for item o from ItemTemplate or from a selector's choice, unwraps a
        /// ViewCell to its View, and attaches a tap handler; unlike the flex variant, it sets no
        /// size.
        /// </summary>
        private View CreateChildViewFor(object o)
        {
            var tapRecognizer = new TapGestureRecognizer();
            tapRecognizer.Tapped += (c, r) =>
            {
                IsInternalSelectedChange = true;
                var tappedElement = c as Element;
                if (tappedElement != null)
                {
                    var parameter = CommandParameter ?? tappedElement.BindingContext;
                    var selectable = tappedElement.BindingContext as ISelectable;

                    if (selectable != null)
                    {
                        // Assigned while IsInternalSelectedChange is true, so
                        // OnSelectedItemChanged leaves the flags to this handler.
                        SelectedItem = selectable;
                        // Re-tapping the selected item in Single mode returns early, keeping it
                        // selected and not running the command.
                        if (selectable.IsSelected && SelectionMode == RepeaterSelectionMode.Single)
                        {
                            IsInternalSelectedChange = false;
                            return;
                        }
                        if (SelectionMode == RepeaterSelectionMode.Single)
                        {
                            // Every item is cast to ISelectable here, so Single mode expects a
                            // source made only of ISelectable items.
                            foreach (var item in ItemsSource)
                            {
                                if (item != selectable)
                                    ((ISelectable)item).IsSelected = false;
                            }
                        }

                        selectable.IsSelected = !selectable.IsSelected;
                    }

                    // With no command this condition is true, and the null-conditional skips
                    // Execute.
                    if (ItemSelectCommand?.CanExecute(parameter) ?? true)
                        ItemSelectCommand?.Execute(parameter);
                }

                IsInternalSelectedChange = false;
            };

            // Values set through DataTemplate.SetValue are applied to each created view, giving it
            // o as its BindingContext.
            ItemTemplate.SetValue(BindableObject.BindingContextProperty, o);

            object view;
            if (ItemTemplate is DataTemplateSelector dataTemplateSelector)
            {
                var itemTemplate = dataTemplateSelector.SelectTemplate(o, this);
                itemTemplate.SetValue(BindableObject.BindingContextProperty, o);
                view = itemTemplate.CreateContent();
            }
            else
            {
                view = ItemTemplate.CreateContent();
            }

            var viewCell = view as View ?? ((ViewCell)view).View;
            viewCell.GestureRecognizers.Add(tapRecognizer);

            return viewCell;
        }

        /// <summary>
        /// Mirrors one change on the source: Reset clears all children, OldItems removes one child
        /// at OldStartingIndex, and new items go in at NewStartingIndex plus their offset. For
        /// example, adding two items at index 3 inserts children at 3 and 4, and a Replace at 2
        /// removes child 2 and then inserts at 2.
        /// </summary>
        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                Children.Clear();
            }

            bool changed = false;
            if (e.OldItems != null)
            {
                Children.RemoveAt(e.OldStartingIndex);
                changed = true;
            }

            if (e.NewItems != null)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    var newItem = e.NewItems[i];
                    var view = CreateChildViewFor(newItem);
                    Children.Insert(i + e.NewStartingIndex, view);

                    OnItemCreated(view);
                }
                changed = true;
            }

            // A Reset carries no OldItems or NewItems, so it clears children without reaching this
            // relayout.
            if (changed)
            {
                InvalidateLayout();
            }
        }

        /// <summary>
        /// Handles changes not made by a tap: in Single mode the previous item's IsSelected is
        /// flipped, then the new item is set to true.
        /// </summary>
        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var owner = bindable as RepeaterViewStackLayout;
            if (owner != null && owner.IsInternalSelectedChange == false)
            {
                if (owner != null && owner.SelectionMode == RepeaterSelectionMode.Single)
                {
                    var old = oldValue as ISelectable;
                    if (old != null)
                        old.IsSelected = !old.IsSelected;
                }

                var newSel = newValue as ISelectable;
                if (newSel != null)
                    newSel.IsSelected = true;
            }
        }
    }
}
