/*
 * Renders each item of a bound collection as a tappable view inside a column-wrapping FlexLayout
 * hosted by this ScrollView, and can size every item so the set fills the device width or height.
 * OnItemsSourceChanged rebuilds the whole layout when ItemsSource or ItemTemplate changes, posting
 * child adds to the main thread. It also subscribes to the source's CollectionChanged so
 * OnItemsSourceCollectionChanged can patch children in place afterwards. CreateChildViewFor
 * attaches a tap handler that drives ISelectable flags and the select command, while
 * OnSelectedItemChanged applies SelectedItem changes made elsewhere. The IsInternalSelectedChange
 * flag keeps those two paths from both acting on one change.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Ixrolia.Core.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class RepeaterViewFlexLayout : ScrollView
    {
        /// <summary>
        /// Raised once per created child, on a full rebuild and on incremental inserts alike,
        /// carrying the view and its binding context.
        /// </summary>
        public event RepeaterViewItemAddedEventHandler ItemCreated;
        /// <summary>
        /// Collection currently subscribed to for change notifications, or null; kept so the next
        /// rebuild can unsubscribe from exactly that instance.
        /// </summary>
        private INotifyCollectionChanged observedSource;
        /// <summary>
        /// This property and ItemTemplate both use OnItemsSourceChanged, so changing either one
        /// rebuilds every child.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RepeaterViewFlexLayout), default(IEnumerable), BindingMode.TwoWay,
                propertyChanged: OnItemsSourceChanged);
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterViewFlexLayout), default(DataTemplate),
                propertyChanged: OnItemsSourceChanged);
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }
        /// <summary>
        /// Chooses which dimension IsFitToScreen sizes: width when Horizontal, height otherwise. It
        /// has no change callback, so a new value takes effect only at the next rebuild or insert.
        /// </summary>
        public static readonly BindableProperty ItemOrientationProperty =
            BindableProperty.Create(nameof(ItemOrientation), typeof(StackOrientation), typeof(RepeaterViewFlexLayout), StackOrientation.Vertical);
        public StackOrientation ItemOrientation
        {
            get => (StackOrientation)GetValue(ItemOrientationProperty);
            set => SetValue(ItemOrientationProperty, value);
        }
        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(RepeaterViewFlexLayout), 0d);
        public double ItemSpacing
        {
            get => (double)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }
        public static readonly BindableProperty ItemSelectCommandProperty =
            BindableProperty.Create(nameof(ItemSelectCommand), typeof(ICommand), typeof(RepeaterViewFlexLayout), default(ICommand));
        public ICommand ItemSelectCommand
        {
            get => (ICommand)GetValue(ItemSelectCommandProperty);
            set => SetValue(ItemSelectCommandProperty, value);
        }
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RepeaterViewFlexLayout), default(object));
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
        /// <summary>
        /// Registered as ISelectable, though the CLR property is typed object; the getter returns
        /// null for any value that is not ISelectable.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
                      BindableProperty.Create(nameof(SelectedItem), typeof(ISelectable),
                          typeof(RepeaterViewFlexLayout), null, BindingMode.TwoWay, null, OnSelectedItemChanged);
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty) as ISelectable;
            set => SetValue(SelectedItemProperty, value);
        }
        /// <summary>
        /// Single makes a tap clear IsSelected on every other item in ItemsSource; any other value
        /// lets a tap toggle just the tapped item.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(RepeaterSelectionMode), typeof(RepeaterViewFlexLayout), RepeaterSelectionMode.Single, BindingMode.OneWay);
        public RepeaterSelectionMode SelectionMode
        {
            get { return (RepeaterSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// When true, each item gets an equal share of the device size. For example, with a device
        /// width of 360, Horizontal orientation and 4 items, each view's WidthRequest is 90. Like
        /// ItemOrientation, it has no change callback.
        /// </summary>
        public static readonly BindableProperty IsFitToScreenProperty =
            BindableProperty.Create(nameof(IsFitToScreen), typeof(bool), typeof(RepeaterViewFlexLayout), false, BindingMode.OneWay);

        public bool IsFitToScreen
        {
            get { return (bool)GetValue(IsFitToScreenProperty); }
            set { SetValue(IsFitToScreenProperty, value); }
        }

        private static void OnItemsSourceChanged(BindableObject bindableObject, object oldValue, object newValue)
        {
            var repeater = (RepeaterViewFlexLayout)bindableObject;

            // Unhooking the collection hooked last keeps a replaced collection from still editing
            // this layout's children.
            if (repeater.observedSource != null)
            {
                repeater.observedSource.CollectionChanged -= repeater.OnItemsSourceCollectionChanged;
                repeater.observedSource = null;
            }

            // Nothing is built until both values are set, so they can be bound in either order;
            // the unhook above still runs first.
            if (repeater.ItemsSource == null || repeater.ItemTemplate == null)
                return;
             
            // Only sources that raise CollectionChanged get incremental updates; a plain
            // enumerable is rendered once per rebuild.
            if (repeater.ItemsSource is INotifyCollectionChanged observableNew)
            {
                observableNew.CollectionChanged += repeater.OnItemsSourceCollectionChanged;
                repeater.observedSource = observableNew;
            }

            // Dropping the old layout here makes the previous children disappear before the new
            // layout is queued for display.
            repeater.Content = null;

            // Column direction with wrapping stacks items top to bottom and starts a new column
            // when the height runs out, with everything packed toward the start.
            var collectionLayout = new FlexLayout
            {
                Wrap = FlexWrap.Wrap,
                Direction = FlexDirection.Column,
                JustifyContent = FlexJustify.Start,
                AlignItems = FlexAlignItems.Start,
                AlignContent = FlexAlignContent.Start
            };

            // Zero means no size request, and CreateChildViewFor then leaves the template's own
            // size untouched.
            double itemsize = 0d;
            if (repeater.IsFitToScreen)
            {
                // The count comes from this cast, so IsFitToScreen requires ItemsSource to be an
                // IList.
                var itemsCount = ((IList)repeater.ItemsSource).Count;
                itemsize = (repeater.ItemOrientation == StackOrientation.Horizontal) ?
                    App.DeviceWidth / itemsCount : App.DeviceHeight / itemsCount;
            }
            
            foreach (var item in repeater.ItemsSource)
            {
                // Views are created on the calling thread; only adding them to the layout is
                // posted to the main thread.
                var view = repeater.CreateChildViewFor(item, itemsize);

                Device.BeginInvokeOnMainThread(() =>
                {
                    collectionLayout.Children.Add(view);
                    repeater.OnItemCreated(view);
                });
            }
            // Posted after every per-item add, so the layout is attached and measured only once
            // all its children have been queued.
            Device.BeginInvokeOnMainThread(() =>
            {
                repeater.Content = collectionLayout;
                repeater.UpdateChildrenLayout();
                repeater.InvalidateLayout();
            });

        }
        /// <summary>
        /// Model is taken from the view's BindingContext, which CreateChildViewFor sets through the
        /// template.
        /// </summary>
        private void OnItemCreated(View view)
        {
            ItemCreated?.Invoke(this, new RepeaterViewItemAddedEventArgs(view, view.BindingContext));
        }
        /// <summary>
        /// True while a tap handler sets SelectedItem, telling OnSelectedItemChanged to leave
        /// IsSelected flags to the handler.
        /// </summary>
        private bool IsInternalSelectedChange { get; set; }
        /// <summary>
        /// Builds one child view for item o from ItemTemplate, or from the template a
        /// DataTemplateSelector picks. It unwraps a ViewCell to its View, applies a nonzero
        /// itemSize to width or height according to ItemOrientation, and attaches the tap
        /// recognizer that handles selection and the command.
        /// </summary>
        private View CreateChildViewFor(object o, double itemSize = 0d)
        {
            var tapRecognizer = new TapGestureRecognizer();
            tapRecognizer.Tapped += (c, r) =>
            {
                IsInternalSelectedChange = true;
                var tappedElement = c as Element;
                if (tappedElement != null)
                {
                    // An explicit CommandParameter takes priority over the tapped item.
                    var parameter = CommandParameter ?? tappedElement.BindingContext;
                    var selectable = tappedElement.BindingContext as ISelectable;

                    if (selectable != null)
                    {
                        // Set while the flag is true, so OnSelectedItemChanged does not also flip
                        // IsSelected.
                        SelectedItem = selectable;
                        // Tapping an already selected item in Single mode keeps it selected and
                        // skips the command.
                        if (selectable.IsSelected && SelectionMode == RepeaterSelectionMode.Single)
                        {
                            IsInternalSelectedChange = false;
                            return;
                        }
                        if (SelectionMode == RepeaterSelectionMode.Single)
                        {
                            // Every item in ItemsSource is cast to ISelectable here, so Single
                            // mode needs a source made only of ISelectable items.
                            foreach (var item in ItemsSource)
                            {
                                if (item != selectable)
                                    ((ISelectable)item).IsSelected = false;
                            }
                        }

                        // In Single mode the item must have been unselected to reach this line, so
                        // it becomes selected; in other modes a tap toggles it. For example, a
                        // selected item tapped in another mode becomes unselected and the command
                        // still runs.
                        selectable.IsSelected = !selectable.IsSelected;
                    }

                    // A null command makes this condition true, and the null-conditional Execute
                    // then does nothing.
                    if (ItemSelectCommand?.CanExecute(parameter) ?? true)
                        ItemSelectCommand?.Execute(parameter);
                }

                IsInternalSelectedChange = false;
            };

            // Values set on a DataTemplate are applied to the content it creates, so the new view
            // starts with o as its BindingContext.
            ItemTemplate.SetValue(BindableObject.BindingContextProperty, o);

            object view;
            if (ItemTemplate is DataTemplateSelector dataTemplateSelector)
            {
                // The chosen template is a separate DataTemplate, so it receives its own
                // BindingContext value before creating content.
                var itemTemplate = dataTemplateSelector.SelectTemplate(o, this);
                itemTemplate.SetValue(BindableObject.BindingContextProperty, o);
                view = itemTemplate.CreateContent();
            }
            else
            {
                view = ItemTemplate.CreateContent();
            }

            // A template may yield either a View or a ViewCell; for a ViewCell, its View becomes
            // the child.
            var viewCell = view as View ?? ((ViewCell)view).View;
            if (itemSize != 0d)
            {
                if (ItemOrientation == StackOrientation.Horizontal)
                    viewCell.WidthRequest = itemSize;
                else
                    viewCell.HeightRequest = itemSize;
            }

            viewCell.GestureRecognizers.Add(tapRecognizer);

            return viewCell;
        }

        /// <summary>
        /// Patches children to follow one collection change: Reset clears them, OldItems removes a
        /// single child at OldStartingIndex, and each new item is inserted at NewStartingIndex plus
        /// its offset. A Replace therefore removes and then inserts at the same index.
        /// </summary>
        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Content is a FlexLayout only after a rebuild's posted assignment has run; until
                // then these edits are skipped.
                if (Content is FlexLayout scrollerContentStackLayout)
                    scrollerContentStackLayout.Children.Clear();
            }

            bool changed = false;
            if (e.OldItems != null)
            {
                if (Content is FlexLayout scrollerContentStackLayout)
                    scrollerContentStackLayout.Children.RemoveAt(e.OldStartingIndex);
                changed = true;
            }

            if (e.NewItems != null)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    var itemsize = 0d;
                    // With fit-to-screen, every existing child is resized to the new share before
                    // the new view is added. For example, growing from 4 to 5 Horizontal items at
                    // a device width of 360 changes each WidthRequest from 90 to 72.
                    if (IsFitToScreen)
                    {
                        // The source already holds the new items when it raises the event, so this
                        // count is the new total.
                        var itemsCount = ((IList)ItemsSource).Count;
                        itemsize = (ItemOrientation == StackOrientation.Horizontal) ?
                        App.DeviceWidth / itemsCount : App.DeviceHeight / itemsCount;

                        var scroller = Content as FlexLayout;
                        if (scroller != null)
                        {
                            foreach (var childview in scroller.Children)
                            {
                                if (ItemOrientation == StackOrientation.Horizontal)
                                {
                                    childview.WidthRequest = itemsize;
                                }
                                else
                                {
                                    childview.HeightRequest = itemsize;
                                }
                            }
                        }
                    }
                    var newItem = e.NewItems[i];
                    var view = CreateChildViewFor(newItem, itemsize);
                    if (Content is FlexLayout scrollerContent)
                        scrollerContent.Children.Insert(i + e.NewStartingIndex, view);

                    OnItemCreated(view);
                }
                changed = true;
            }

            // Only removals and additions trigger a relayout; a Reset carries neither, so it
            // clears children without one.
            if (changed)
            {
                UpdateChildrenLayout();
                InvalidateLayout();
            }
        }

        /// <summary>
        /// Handles SelectedItem set outside a tap: in Single mode the previous item's IsSelected is
        /// flipped, and the new item is marked selected. For example, with A selected, setting B
        /// leaves A unselected and B selected.
        /// </summary>
        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var owner = bindable as RepeaterViewFlexLayout;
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

    /// <summary>
    /// Payload of ItemCreated: the created child view and the model it is bound to.
    /// </summary>
    public class RepeaterViewItemAddedEventArgs : EventArgs
    {
        public View View { get; }
        public object Model { get; }
        public RepeaterViewItemAddedEventArgs(View view, object model)
        {
            View = view;
            Model = model;
        }
    }
}
