global using BaseViewModel = Ixrolia.Core.ViewModel.BaseViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Base;
using Ixrolia.Core.Service;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Core.ViewModel
{
    /// <summary>
    /// Base of the app's view models: loading flags the pages bind to, the loaders that set them,
    /// service result handling and paging. The global alias above makes BaseViewModel mean this
    /// class also in files that import MvvmHelpers.
    /// </summary>
    public abstract class BaseViewModel : BindableBase, IViewModel
    {
        private bool _isPageLoading;
        private bool _isLoading;
        private bool _isDataLoading;
        private bool _isRefreshing;
        private bool _isLoadMoreRunning;
        private Func<Task> _loadMore;

        public bool IsPageLoading { get => _isPageLoading; set => SetProperty(ref _isPageLoading, value); }
        public bool IsLoading { get => _isLoading; set => SetProperty(ref _isLoading, value); }
        public bool IsDataLoading { get => _isDataLoading; set => SetProperty(ref _isDataLoading, value); }
        public bool IsRefreshing { get => _isRefreshing; set => SetProperty(ref _isRefreshing, value); }
        public bool IsLoadMoreRunning { get => _isLoadMoreRunning; set => SetProperty(ref _isLoadMoreRunning, value); }

        public int TakeCount { get; private set; } = 20;
        public bool EndOfPage { get; set; }
        public ICommand MoreCommand { get; private set; }

        public virtual void Init() { }

        protected virtual void InitCommands() { }

        /// <summary>
        /// First load of a page: the page content fades out while the loaders run.
        /// </summary>
        protected Task LoadInitData(bool invokeOnUIThread, params Func<Task>[] loaders)
            => Load(invokeOnUIThread, value => IsPageLoading = IsDataLoading = value, () => Task.WhenAll(loaders.Select(l => l())));

        /// <summary>
        /// A load or action on a shown page: with showLoading the loading overlay covers it.
        /// </summary>
        protected Task LoadPartialData(bool showLoading, params Func<Task>[] loaders)
            => Load(true, value => IsLoading = showLoading && value, () => Task.WhenAll(loaders.Select(l => l())));

        /// <summary>
        /// Pull-to-refresh: the tasks are already running; IsRefreshing ends when they end.
        /// </summary>
        protected Task LoadRefreshData(bool showLoading, params Task[] tasks)
            => Load(true, value => { IsLoading = showLoading && value; IsRefreshing = value; }, () => Task.WhenAll(tasks));

        private static async Task Load(bool invokeOnUIThread, Action<bool> setFlag, Func<Task> work)
        {
            void Set(bool value)
            {
                if (invokeOnUIThread)
                    Device.BeginInvokeOnMainThread(() => setFlag(value));
                else
                    setFlag(value);
            }

            Set(true);
            try
            {
                await work();
            }
            finally
            {
                Set(false);
            }
        }

        /// <summary>
        /// Shows the service's message when asked to and the call failed; callers read Success.
        /// </summary>
        public Task ControlServiceResult<T>(ServiceResult<T> result, bool showMessageIfFail = false)
        {
            if (showMessageIfFail && result != null && !result.Success && !string.IsNullOrEmpty(result.Message))
                DialogManager.ShowToast(result.Message, TimeSpan.FromSeconds(3), CustomControls.ToastType.Error);

            return Task.CompletedTask;
        }

        protected void InitPagination(Func<Task> loadMore, int takeCount)
        {
            _loadMore = loadMore;
            TakeCount = takeCount;
            EndOfPage = false;
            MoreCommand = new CustomCommand(async () =>
            {
                if (EndOfPage || IsLoadMoreRunning || _loadMore == null)
                    return;

                IsLoadMoreRunning = true;
                try
                {
                    await _loadMore();
                }
                finally
                {
                    IsLoadMoreRunning = false;
                }
            });
            OnPropertyChanged(nameof(MoreCommand));
        }
    }
}
