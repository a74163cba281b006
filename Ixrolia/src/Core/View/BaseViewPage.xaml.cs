/*
 * Base Xamarin.Forms page for the app's screens. A derived page calls InitViewModel to resolve its
 * view model from the Autofac container, which becomes the binding context, and IsLoading then
 * follows the view model's IsPageLoading. Each time the page appears it applies its status bar
 * icon style and sends a page-view analytics event. The bindable flags hold per-page chrome
 * settings, and IsActive raises IsActiveChanged so listeners learn when the page gains or loses
 * focus.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using Ixrolia.Core.ViewModel;
using Ixrolia.DependencyServices;
using Ixrolia.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.IOC;
using Ixrolia.Helper;
using System;
using System.Runtime.CompilerServices;

namespace Ixrolia.Core.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseViewPage : ContentPage, IActiveAware
    {
        /// <summary>
        /// Read on every OnAppearing and passed to the status bar service; defaults to false.
        /// </summary>
        public static readonly BindableProperty IsLightStatusBarIconProperty =
            BindableProperty.Create(nameof(IsLightStatusBarIcon),
                typeof(bool), typeof(BaseViewPage), false, BindingMode.TwoWay);
            
        /// <summary>
        /// Defaults to true, unlike the other three flags.
        /// </summary>
        public static readonly BindableProperty HasNavigationBarShadowProperty =
            BindableProperty.Create(nameof(HasNavigationBarShadow),
                typeof(bool), typeof(BaseViewPage), true, BindingMode.TwoWay);
            
        public static readonly BindableProperty HasTitleViewProperty =
            BindableProperty.Create(nameof(HasTitleView),
                typeof(bool), typeof(BaseViewPage), false, BindingMode.TwoWay);
        
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.Create(nameof(IsLoading),
                typeof(bool), typeof(BaseViewPage), false, BindingMode.TwoWay);

        /// <summary>
        /// Looked up on first appearance and cached; if no implementation is registered it stays
        /// null and the theme update is skipped.
        /// </summary>
        private IStatusBarStyleManager statusBarService;

        /// <summary>
        /// When null or empty, analytics fall back to the runtime type name, so a subclass named
        /// LoginPage reports "LoginPage".
        /// </summary>
        protected string AnalyticsName { get; set; }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                // Setting the same value again raises no event.
                if (_isActive == value)
                    return;
                _isActive = value;
                IsActiveChanged?.Invoke(this,EventArgs.Empty);
            }
        }

        public bool IsLightStatusBarIcon
        {
            get => (bool) GetValue(IsLightStatusBarIconProperty);
            set => SetValue(IsLightStatusBarIconProperty, value);
        }
        
        public bool HasNavigationBarShadow
        {
            get => (bool) GetValue(HasNavigationBarShadowProperty);
            set => SetValue(HasNavigationBarShadowProperty, value);
        }
        
        public bool HasTitleView
        {
            get => (bool) GetValue(HasTitleViewProperty);
            set => SetValue(HasTitleViewProperty, value);
        }
        
        public bool IsLoading
        {
            get => (bool) GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }
        
        public event EventHandler IsActiveChanged;

        public BaseViewPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            if (statusBarService == null)
                statusBarService = Xamarin.Forms.DependencyService.Get<IStatusBarStyleManager>();
            
            statusBarService?.UpdateStatusBarTheme(IsLightStatusBarIcon);

            SendPageAnalytics();
        }
        
        protected void InitViewModel<TViewModel>(params Parameter[] parameters)
            where TViewModel: IViewModel
        {
            // Parameters go to Resolve only when the array is non-null and non-empty; otherwise
            // the parameterless overload is used.
            BindingContext = parameters != null && parameters.Any() ?
                AppContainer.Instance.Resolve<TViewModel>(parameters) :
                AppContainer.Instance.Resolve<TViewModel>();
            
            // Sourced explicitly from the new view model, which needs an IsPageLoading property
            // for IsLoading to track it.
            SetBinding(IsLoadingProperty,new Binding("IsPageLoading",source: BindingContext));
        }
        
        private void SendPageAnalytics()
        {
            var pageName = !string.IsNullOrEmpty(AnalyticsName) ? AnalyticsName : this.GetType().Name;
            
            // The same name is sent to both trackers.
            AnalyticsHelper.TrackFirebasePage(pageName);
            AnalyticsHelper.TrackAppEvent(pageName);
        }
    }
}
