// Stand-in for PanCardView.CardsView: makes one view per item from ItemsSource + ItemTemplate and shows the selected one as its first child; no panning or animation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using PanCardView.Controls;
using Xamarin.Forms;

namespace PanCardView
{
    public class CardsView : AbsoluteLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CardsView), propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView), propertyChanged: (b, o, n) => ((CardsView)b).ForceRedrawViews());

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), -1, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((CardsView)b).OnSelectedIndexChanged((int)n));

        public static readonly BindableProperty IsCyclicalProperty = BindableProperty.Create(nameof(IsCyclical), typeof(bool), typeof(CardsView), false);

        /// <summary>
        /// IsPanInteractionEnabled, IsPanSwipeEnabled, IsUserInteractionEnabled and
        /// IsVerticalSwipeEnabled are only stored and never read in this stub, which handles no
        /// gestures; in PanCardView they switch the card's pan and swipe handling on or off.
        /// </summary>
        public static readonly BindableProperty IsPanInteractionEnabledProperty = BindableProperty.Create(nameof(IsPanInteractionEnabled), typeof(bool), typeof(CardsView), true);

        public static readonly BindableProperty IsPanSwipeEnabledProperty = BindableProperty.Create(nameof(IsPanSwipeEnabled), typeof(bool), typeof(CardsView), true);

        public static readonly BindableProperty IsUserInteractionEnabledProperty = BindableProperty.Create(nameof(IsUserInteractionEnabled), typeof(bool), typeof(CardsView), true);

        public static readonly BindableProperty IsVerticalSwipeEnabledProperty = BindableProperty.Create(nameof(IsVerticalSwipeEnabled), typeof(bool), typeof(CardsView), true);

        /// <summary>
        /// BackViewsDepth is stored but never read: this stub puts only the selected item's view
        /// among its children, while PanCardView also keeps views behind the current card, as many
        /// as this depth.
        /// </summary>
        public static readonly BindableProperty BackViewsDepthProperty = BindableProperty.Create(nameof(BackViewsDepth), typeof(int), typeof(CardsView), 1);

        readonly List<View> itemViews = new List<View>();
        View shownView;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// A DataTemplateSelector picks the template per item; without a template an item that is a View is shown itself.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// Kept within the items once there are any (wrapping round when IsCyclical); -1 until the first items arrive.
        /// </summary>
        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public bool IsCyclical
        {
            get => (bool)GetValue(IsCyclicalProperty);
            set => SetValue(IsCyclicalProperty, value);
        }

        public bool IsPanInteractionEnabled
        {
            get => (bool)GetValue(IsPanInteractionEnabledProperty);
            set => SetValue(IsPanInteractionEnabledProperty, value);
        }

        public bool IsPanSwipeEnabled
        {
            get => (bool)GetValue(IsPanSwipeEnabledProperty);
            set => SetValue(IsPanSwipeEnabledProperty, value);
        }

        public bool IsUserInteractionEnabled
        {
            get => (bool)GetValue(IsUserInteractionEnabledProperty);
            set => SetValue(IsUserInteractionEnabledProperty, value);
        }

        public bool IsVerticalSwipeEnabled
        {
            get => (bool)GetValue(IsVerticalSwipeEnabledProperty);
            set => SetValue(IsVerticalSwipeEnabledProperty, value);
        }

        public int BackViewsDepth
        {
            get => (int)GetValue(BackViewsDepthProperty);
            set => SetValue(BackViewsDepthProperty, value);
        }

        /// <summary>
        /// Makes every item's view again from the template and shows the selected one.
        /// </summary>
        public void ForceRedrawViews()
        {
            if (shownView != null)
                Children.Remove(shownView);
            shownView = null;
            itemViews.Clear();
            foreach (var item in ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var content = template != null ? template.CreateContent() : item;
                var view = content as View ?? (content as ViewCell)?.View;
                if (view != null && template != null)
                    view.BindingContext = item;
                itemViews.Add(view);
            }

            if (itemViews.Count > 0 && SelectedIndex < 0)
                SelectedIndex = 0;
            else
                OnSelectedIndexChanged(SelectedIndex);
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            if (child is IndicatorsControl indicators)
                indicators.Update(itemViews.Count, SelectedIndex);
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (CardsView)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= view.OnItemsChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += view.OnItemsChanged;
            view.ForceRedrawViews();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => ForceRedrawViews();

        /// <summary>
        /// An index outside the items is brought back at once (so a two-way binding gets the index shown).
        /// </summary>
        void OnSelectedIndexChanged(int index)
        {
            var count = itemViews.Count;
            var inRange = count == 0 ? index : IsCyclical ? (index % count + count) % count : Math.Max(0, Math.Min(index, count - 1));
            if (inRange != index)
                SelectedIndex = inRange;
            else
                ShowSelected();
        }

        void ShowSelected()
        {
            var index = SelectedIndex;
            var view = index >= 0 && index < itemViews.Count ? itemViews[index] : null;
            if (view != shownView)
            {
                if (shownView != null)
                    Children.Remove(shownView);
                shownView = view;
                if (view != null)
                {
                    SetLayoutFlags(view, AbsoluteLayoutFlags.All);
                    SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
                    Children.Insert(0, view);
                }
            }

            foreach (var indicators in Children.OfType<IndicatorsControl>())
                indicators.Update(itemViews.Count, index);
        }
    }
}
