/*
 * Extends ListView with command-based tapping, load-more paging and an empty-state view. A tap
 * runs TappedCommand. When IsPagingEnabled is set and the last item appears, LoadMoreCommand runs;
 * for grouped lists that is the last item of the last group. Setting LoadMoreCommand adds a
 * spinner footer bound to IsLoading. Each ItemsSource change remembers the existing footer,
 * subscribes to ObservableCollection or ObservableRangeCollection changes, and re-checks
 * emptiness. An empty or null source puts NotFoundTemplate in the footer; a non-empty one restores
 * the remembered footer, with both switches posted to the main thread.
 */
using Ixrolia;
using MvvmHelpers;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomListView : ListView
    {
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(CustomListView), null, BindingMode.OneWay, null, null);
        public ICommand TappedCommand
        {
            get { return (ICommand)GetValue(TappedCommandProperty); }
            set { SetValue(TappedCommandProperty, value); }
        }

        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(CustomListView), null, BindingMode.OneWay, null, LoadMoreCommandChanged);
        static void LoadMoreCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = bindable as CustomListView;
            // The spinner is added only when a non-null command arrives and no footer exists. A
            // footer set in markup is left untouched.
            if (listView != null && newValue != null && listView.Footer == null)
            {
                var indicator = new StackLayout()
                {
                    AutomationId = "CustomListView_Loading_ActivityIndicator",
                    Children =
                    {
                        new ActivityIndicator()
                        {
                            HorizontalOptions = LayoutOptions.Center,
                            Margin = new Thickness(15),
                            IsRunning = true,
                            Color = IxroliaColors.PrimaryColor,
                        }
                    }
                };
                // Visibility follows this list's own IsLoading, which the caller toggles around
                // loading.
                indicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading", BindingMode.Default, source: listView));

                // Kept as CurrentFooter so it comes back after the empty state clears.
                listView.CurrentFooter = indicator;
                listView.Footer = indicator;
            }
        }
        public ICommand LoadMoreCommand
        {
            get { return (ICommand)GetValue(LoadMoreCommandProperty); }
            set { SetValue(LoadMoreCommandProperty, value); }
        }

        public static readonly BindableProperty IsLoadingProperty = BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(CustomListView), false, BindingMode.OneWay, null, null);
        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        /// <summary>
        /// A single View instance, not a template; the same view is placed into Footer each time
        /// the list is empty.
        /// </summary>
        public static readonly BindableProperty NotFoundTemplateProperty = BindableProperty.Create(nameof(NotFoundTemplate), typeof(View), typeof(CustomListView), null, BindingMode.OneWay, null, null);
        public View NotFoundTemplate
        {
            get { return (View)GetValue(NotFoundTemplateProperty); }
            set { SetValue(NotFoundTemplateProperty, value); }
        }

        DataTemplate CurrentFooterTemplate { get; set; }
        View CurrentFooter { get; set; }
        /// <summary>
        /// A plain property, not bindable; paging stays off unless it is set to true.
        /// </summary>
        public bool IsPagingEnabled { get; set; }

        /// <summary>
        /// The parameterless constructor uses RetainElement.
        /// </summary>
        public CustomListView() : this(ListViewCachingStrategy.RetainElement) { }

        public CustomListView([Parameter("CachingStrategy")] ListViewCachingStrategy strategy = ListViewCachingStrategy.RecycleElement) : base(strategy)
        {
            ItemTapped += CustomListView_ItemTapped;
            ItemAppearing += CustomListView_ItemAppearing;
            PropertyChanged += CustomListView_PropertyChanged;
            SizeChanged += CustomListView_SizeChanged;
        }

        /// <summary>
        /// On finalization, detaches the four handlers and clears NotFoundTemplate.
        /// </summary>
        ~CustomListView()
        {
            ItemTapped -= CustomListView_ItemTapped;
            ItemAppearing -= CustomListView_ItemAppearing;
            PropertyChanged -= CustomListView_PropertyChanged;
            SizeChanged -= CustomListView_SizeChanged;
            NotFoundTemplate = null;
        }

        void CustomListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // CanExecute and Execute both receive the tapped item.
            if (e.Item != null && TappedCommand != null && TappedCommand.CanExecute(e.Item))
            {
                TappedCommand.Execute(e.Item);
                // On Android the selection is cleared after the command runs.
                if (Device.RuntimePlatform == Device.Android)
                    SelectedItem = null;
            }
        }

        void CustomListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            System.Collections.IList dataCollection;
            var listView = sender as CustomListView;
            // Paging runs only when enabled, ItemsSource is an IList, and a LoadMoreCommand is
            // set.
            if (listView != null && listView.IsPagingEnabled && (dataCollection = listView.ItemsSource as System.Collections.IList) != null && LoadMoreCommand != null)
            {
                try
                {
                    object lastData;
                    // For grouped data such as [[a,b],[c,d]], the last element is itself a list,
                    // so the target is d. An empty source or empty last group gives index −1; the
                    // exception from that lands in the catch.
                    var lastDataAsList = dataCollection[dataCollection.Count - 1] as System.Collections.IList;
                    lastData = lastDataAsList != null ? lastDataAsList[lastDataAsList.Count - 1] : dataCollection[dataCollection.Count - 1];

                    // Object == compares references, so only the exact last instance triggers
                    // loading.
                    if (e.Item == lastData && LoadMoreCommand.CanExecute(null))
                    {
                        LoadMoreCommand.Execute(null);
                    }
                }
                catch (Exception exception)
                {
                    // Failures are logged to the console and do not propagate to the UI.
                    System.Console.WriteLine($"Listview sayfalama hatası" + Environment.NewLine + exception);
                }
            }
        }

        void CustomListView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ItemsSource) && sender is CustomListView listView)
            {
                // The first FooterTemplate and footer seen are remembered because the empty state
                // sets FooterTemplate to null and puts the empty view in the footer.
                if (listView.CurrentFooterTemplate == null && listView.FooterTemplate != null)
                    listView.CurrentFooterTemplate = listView.FooterTemplate;
                // Excluding NotFoundTemplate stops the empty view from being remembered as the
                // real footer.
                if (listView.CurrentFooter == null && listView.Footer is View footer && footer != listView.NotFoundTemplate)
                    listView.CurrentFooter = footer;

                if (listView.ItemsSource is INotifyCollectionChanged collection)
                {
                    // Only these two generic collection types get change tracking. Removing the
                    // handler before adding it keeps a single subscription when the same
                    // collection is set again.
                    var type = listView.ItemsSource.GetType().IsGenericType ? listView.ItemsSource.GetType().GetGenericTypeDefinition() : null;
                    if (type != null && (type == typeof(ObservableCollection<>) || type == typeof(ObservableRangeCollection<>)))
                    {
                        collection.CollectionChanged -= Collection_CollectionChanged;
                        collection.CollectionChanged += Collection_CollectionChanged;
                    }
                }

                ControlAndSetNotFoundTemplate(listView);
            }
        }

        void CustomListView_SizeChanged(object sender, EventArgs e)
        {
            if (sender is CustomListView listView && (listView.NotFoundTemplate != null))
            {
                // Height under 541 is raised to 541, so 300 gives 541 and 800 stays 800.
                listView.NotFoundTemplate.HeightRequest = listView.Height < 541 ? 541 : listView.Height;

                if (Device.RuntimePlatform == Device.Android)
                {
                    ControlAndSetNotFoundTemplate(this);
                }
            }
        }

        void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset re-checks emptiness.
            ControlAndSetNotFoundTemplate(this);
        }

        void ControlAndSetNotFoundTemplate(CustomListView listView)
        {
            // Reading one element decides emptiness without counting; a null source counts as
            // empty.
            if (listView.ItemsSource == null || !listView.ItemsSource.GetEnumerator().MoveNext())
            {
                // Posting to the main thread lets collection changes raised on other threads
                // update the UI. The switch happens after this call returns.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // FooterTemplate is cleared so the NotFoundTemplate view is shown directly
                    // rather than passed through the template.
                    listView.FooterTemplate = null;
                    listView.Footer = NotFoundTemplate;
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // This uses a fresh view from the remembered template, falls back to the
                    // remembered footer (the spinner or one set in markup), and is null when
                    // neither exists.
                    listView.Footer = listView.CurrentFooterTemplate?.CreateContent() ?? CurrentFooter;
                });
            }
        }
    }
}

namespace Xamarin.Forms
{
    /// <summary>
    /// Xamarin.Forms' own attribute is internal; XamlC matches it by name, so this one lets XAML
    /// hand CachingStrategy to CustomListView's constructor as it does to ListView's.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    internal sealed class ParameterAttribute : System.Attribute
    {
        /// <summary>
        /// Stores the constructor parameter name that XAML matches arguments against.
        /// </summary>
        public ParameterAttribute(string name) => Name = name;

        public string Name { get; }
    }
}
