/*
 * Turns each item of ItemsSource into a view built from ItemTemplate, or from the template a
 * DataTemplateSelector picks, and stacks the views in a StackLayout inside the scroll view. When
 * the source raises collection-change events, child views are inserted and removed by index
 * instead of rebuilding everything. Each created view gets a tap handler that updates selection on
 * ISelectable items and then runs ItemSelectCommand. The IsInternalSelectedChange flag lets a tap
 * set SelectedItem without OnSelectedItemChanged applying its own selection changes on top. With
 * IsFitToScreen, items are sized to equal shares of the device width or height.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Ixrolia.CustomControls;
using Ixrolia.Constants;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public sealed class RepeaterView : CustomScrollView
    {
        public RepeaterView()
        {
        }
        public static readonly BindableProperty IsFitToScreenProperty
            = BindableProperty.Create(nameof(IsFitToScreen), typeof(bool), typeof(RepeaterView), false);

        public static readonly BindableProperty ItemsSourceProperty
            = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RepeaterView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnItemsSourceChanged);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Shares OnItemsSourceChanged with ItemsSource; on a template change both values are
        /// templates, so the subscription checks match nothing and only the rebuild runs.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty
            = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterView), propertyChanged: OnItemsSourceChanged);


        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public static readonly BindableProperty ItemOrientationProperty
            = BindableProperty.Create(nameof(ItemOrientation), typeof(StackOrientation), typeof(RepeaterView), StackOrientation.Vertical);
        public StackOrientation ItemOrientation
        {
            get { return (StackOrientation)GetValue(ItemOrientationProperty); }
            set { SetValue(ItemOrientationProperty, value); }
        }


        public static readonly BindableProperty ItemSpacingProperty
            = BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(RepeaterView), (double)0);
        public double ItemSpacing
        {
            get { return (double)GetValue(ItemSpacingProperty); }
            set { SetValue(ItemSpacingProperty, value); }
        }

        public static readonly BindableProperty ItemSelectCommandProperty
            = BindableProperty.Create(nameof(ItemSelectCommand), typeof(ICommand), typeof(RepeaterView));
        public ICommand ItemSelectCommand
        {
            get { return (ICommand)GetValue(ItemSelectCommandProperty); }
            set { SetValue(ItemSelectCommandProperty, value); }
        }

        public static readonly BindableProperty CommandParameterProperty
            = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RepeaterView));

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public static readonly BindableProperty SelectedItemProperty
           = BindableProperty.Create(nameof(SelectedItem), typeof(Core.Interfaces.ISelectable), typeof(RepeaterView), propertyChanged: OnSelectedItemChanged, defaultBindingMode: BindingMode.TwoWay);

        public object SelectedItem
        {
            get { return (Core.Interfaces.ISelectable)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public static readonly BindableProperty SelectionModeProperty
          = BindableProperty.Create(nameof(SelectionMode), typeof(RepeaterSelectionMode), typeof(RepeaterView), RepeaterSelectionMode.Single);

        public RepeaterSelectionMode SelectionMode
        {
            get { return (RepeaterSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Raised once per created child, both during a full rebuild and for each inserted item,
        /// with the view and its binding context.
        /// </summary>
        public event RepeaterViewItemAddedEventHandler ItemCreated;


        public bool IsFitToScreen
        {
            get { return (bool)GetValue(IsFitToScreenProperty); }
            set { SetValue(IsFitToScreenProperty, value); }
        }


        /// <summary>
        /// Moves the CollectionChanged subscription from the old source to the new one first, so
        /// the handler follows the current collection even when the rebuild below is skipped. A
        /// rebuild needs both ItemsSource and ItemTemplate; otherwise the previous content stays in
        /// place.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindableObject, object oldValue, object newValue)
        {
            IEnumerable? collection = null;
            try
            {
                collection = oldValue as IEnumerable;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
            var repeater = (RepeaterView)bindableObject;

            if (oldValue is INotifyCollectionChanged oldObservableCollection)
                oldObservableCollection.CollectionChanged -= repeater.OnItemsSourceCollectionChanged;

            if (newValue is INotifyCollectionChanged observableCollection)
                observableCollection.CollectionChanged += repeater.OnItemsSourceCollectionChanged;

            if (repeater.ItemsSource == null || repeater.ItemTemplate == null)
                return;

            repeater.Content = null;

            var collectionLayout = new StackLayout
            {
                Margin = 0, Padding = 0,
                Orientation = repeater.ItemOrientation,
                Spacing = repeater.ItemSpacing,
            };
            // Stays 0 unless IsFitToScreen is set, and 0 tells CreateChildViewFor to leave the
            // item's size alone.
            var itemsWidth = 0d;
            if (repeater.IsFitToScreen)
            {
                // Requires ItemsSource to implement IList. Example: 4 items stacked horizontally
                // on a device 400 wide give 100 each; a vertical stack divides the device height
                // and applies the share as a height request.
                var count = ((IList)repeater.ItemsSource).Count;
                itemsWidth = repeater.ItemOrientation == StackOrientation.Horizontal ? App.DeviceWidth / count : App.DeviceHeight / count;
                if (collection != null && repeater.Content is StackLayout StackLayout)
                {
                    foreach (var item in StackLayout.Children)
                    {
                        item.WidthRequest = itemsWidth;
                    }
                }
            }

            // Children are added in source order so each child index equals its item index, which
            // OnItemsSourceCollectionChanged relies on when inserting and removing by index.
            foreach (var item in repeater.ItemsSource)
            {
                var child = repeater.CreateChildViewFor(item, itemsWidth);
                collectionLayout.Children.Add(child);
                repeater.OnItemCreated(child);
            }
            // The new layout is set after all children are built; the layout pass runs on the main thread.
            repeater.Content = collectionLayout;
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    repeater.UpdateChildrenLayout();
                    repeater.InvalidateLayout();
                });
        }

        void OnItemCreated(View view)
        {
            ItemCreated?.Invoke(this, new RepeaterViewItemAddedEventArgs(view, view.BindingContext));
        }

        /// <summary>
        /// True while a tap handler updates selection, so OnSelectedItemChanged skips its own
        /// changes during that time.
        /// </summary>
        bool IsInternalSelectedChange { get; set; }
        View CreateChildViewFor(object o, double itemSize = 0)
        {
            // Create a TapGestureRecognizer to detect taps on the item.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                IsInternalSelectedChange = true;
                if (s is Element senderElement)
                {
                    // CommandParameter, when set, takes the place of the tapped item's binding
                    // context as the command argument.
                    var parameter = CommandParameter ?? senderElement.BindingContext;
                    if (senderElement.BindingContext is Core.Interfaces.ISelectable selectedItem)
                    {
                        SelectedItem = selectedItem;
                        // In single mode, tapping an already selected item leaves it selected and
                        // returns before ItemSelectCommand runs.
                        if (selectedItem.IsSelected && SelectionMode == RepeaterSelectionMode.Single)
                        {
                            IsInternalSelectedChange = false;
                            return;
                        }

                        if (SelectionMode == RepeaterSelectionMode.Single)
                        {
                            // Every other item is deselected, so every item in ItemsSource must be
                            // ISelectable or the cast throws.
                            foreach (var item in ItemsSource)
                            {
                                if (item != selectedItem)
                                    ((Core.Interfaces.ISelectable)item).IsSelected = false;
                            }

                        }
                        // In single mode the tapped item was unselected here, so it becomes
                        // selected; in multiple mode each tap toggles only this item.
                        selectedItem.IsSelected = !selectedItem.IsSelected;
                    }
                    // With no command the coalescing yields true and the ?. skips Execute; with a
                    // command, Execute runs only when CanExecute returns true.
                    if (ItemSelectCommand?.CanExecute(parameter) ?? true)
                        ItemSelectCommand?.Execute(parameter);
                }
                IsInternalSelectedChange = false;
            };

            // Use of a DataTemplate and applying a Binding Context to that template.
            // Templates are set on the template itself; a DataTemplateSelector picks a template
            // per item.
            var template = ItemTemplate is DataTemplateSelector dataTemplateSelector ? dataTemplateSelector.SelectTemplate(o, this) : ItemTemplate;
            // The item is set as binding context on the template before CreateContent, so the
            // created view takes the item as its context.
            template.SetValue(BindingContextProperty, o);
            var content = template.CreateContent();
            var view = (View)(content is View ? content : (content as ViewCell).View);
            // A nonzero size becomes the width in a horizontal stack or the height in a vertical
            // one.
            if (itemSize != 0)
            {
                if (ItemOrientation == StackOrientation.Horizontal)
                    view.WidthRequest = itemSize;
                else
                    view.HeightRequest = itemSize;
            }
            // Add Gesture Recognizer to the item.
            view.GestureRecognizers.Add(tapGestureRecognizer);

            return view;
        }

        /// <summary>
        /// Applies one change event to the existing children, using the event's indices as child
        /// positions; nothing happens without an ItemTemplate.
        /// </summary>
        void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ItemTemplate == null)
                return;

            if (e.Action == NotifyCollectionChangedAction.Reset)
                if (Content is StackLayout stackLayout)
                    stackLayout.Children.Clear();

            var hasChanged = false;
            // Removes one child at OldStartingIndex, so for a replace the old view goes here and
            // the new one is inserted below at the same index.
            if (e.OldItems != null)
            {
                if (Content is StackLayout StackLayout)
                    StackLayout.Children.RemoveAt(e.OldStartingIndex);
                hasChanged = true;
            }

            if (e.NewItems != null)
            {
                // Example: two items added at index 3 are inserted at child positions 3 and 4,
                // keeping the event's order.
                for (var i = 0; i < e.NewItems.Count; i++)
                {
                    double itemsWidth = 0;
                    if (IsFitToScreen)
                    {
                        // The count already includes the new items, and every existing child is
                        // resized before the new child is built. Example: going from 3 to 4 items
                        // across a width of 400 sets each to 100.
                        var count = ((IList)ItemsSource).Count;
                        itemsWidth = ItemOrientation == StackOrientation.Horizontal ? App.DeviceWidth / count : App.DeviceHeight / count;
                        if (Content is StackLayout StackLayout)
                        {
                            foreach (var item in StackLayout.Children)
                            {
                                if (ItemOrientation == StackOrientation.Horizontal)
                                {
                                    item.WidthRequest = itemsWidth;
                                }
                                else
                                {
                                    item.HeightRequest = itemsWidth;
                                }
                            }
                        }
                    }
                    var newItem = e.NewItems[i];
                    var child = CreateChildViewFor(newItem, itemsWidth);
                    if (Content is StackLayout stackLayouts)
                        stackLayouts.Children.Insert(i + e.NewStartingIndex, child);
                    OnItemCreated(child);
                }
                hasChanged = true;
            }
            if (hasChanged)
            {
                UpdateChildrenLayout();
                InvalidateLayout();
            }
        }

        /// <summary>
        /// Handles SelectedItem changes not made by a tap: in single mode the old item's IsSelected
        /// is flipped, and in either mode the new item is set selected.
        /// </summary>
        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is RepeaterView && !((RepeaterView)bindable).IsInternalSelectedChange)
            {
                if (bindable is RepeaterView multiSelect)
                {
                    if (multiSelect.SelectionMode == RepeaterSelectionMode.Single)
                    {
                        if (oldValue != null && oldValue is Core.Interfaces.ISelectable oldItem)
                            oldItem.IsSelected = !oldItem.IsSelected;

                    }
                }
                if (newValue != null && newValue is Core.Interfaces.ISelectable item)
                    item.IsSelected = true;
            }
        }
    }
}
