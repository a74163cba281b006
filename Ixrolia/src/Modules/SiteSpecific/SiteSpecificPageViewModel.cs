/*
 * Shows a menu item's child pages as tabs and loads each tab's content on demand. Init loads the
 * page list, and InitializeLists turns it into one TabItem per page and selects the first. A
 * PropertyChanged handler keeps SelectedTabItem and SelectedTabIndex in step, sends a
 * scroll-to-center event and calls UpdateChildView. UpdateChildView shows content cached on the
 * selected SitePageChildDto or fetches it with GetChildPagesItem, which caches it there. A tab's
 * Index is its page's position in ChildPages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmHelpers;
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Ixrolia.Modules.Menu;
using Ixrolia.Modules.SiteSpecific.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.SiteSpecific
{
    public class SiteSpecificPageViewModel : BaseViewModel
    {
        /// <summary>
        /// True until the first uncached content load has been awaited, so only that load passes
        /// true to LoadPartialData.
        /// </summary>
        private bool _isFirstInit = true;
        private List<SitePageChildDto> _childPages;
        private bool _isTabVisible;
        private ObservableRangeCollection<TabItem> _tabItems;
        private SitePageChildItemDto _activeChildData;
        private TabItem _selectedTabItem;
        private int _selectedTabIndex;

        public MenuItemDto MenuItem { get; set; }

        public List<SitePageChildDto> ChildPages
        {
            get => _childPages;
            set => SetProperty(ref _childPages, value);
        }

        public bool IsTabVisible
        {
            get => _isTabVisible;
            set => SetProperty(ref _isTabVisible, value);
        }

        public ObservableRangeCollection<TabItem> TabItems
        {
            get => _tabItems;
            set => SetProperty(ref _tabItems, value);
        }

        public SitePageChildItemDto ActiveChildData
        {
            get => _activeChildData;
            set => SetProperty(ref _activeChildData, value);
        }

        public TabItem SelectedTabItem
        {
            get => _selectedTabItem;
            set => SetProperty(ref _selectedTabItem, value);
        }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set => SetProperty(ref _selectedTabIndex, value);
        }

        private readonly ISiteSpecificService Service;

        public SiteSpecificPageViewModel(MenuItemDto menuItem, ISiteSpecificService service)
        {
            TabItems = new ObservableRangeCollection<TabItem>();
            ChildPages = new List<SitePageChildDto>();
            MenuItem = menuItem;
            Service = service;
            
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, GetChildPages);

            PropertyChanged += SiteSpecificPageViewModel_PropertyChanged;
            // Tabs are hidden only when there is exactly one; zero tabs leaves them visible.
            IsTabVisible = TabItems.Count != 1;
        }

        private void SiteSpecificPageViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Setting the other property re-enters this handler, and the Index check ends the
            // loop. For example, selecting the tab with Index 2 while SelectedTabIndex is 0 sets
            // the index to 2. The nested SelectedTabIndex event then finds 2 equal to 2 and does
            // nothing, so UpdateChildView runs once.
            if (e.PropertyName == nameof(SelectedTabItem) 
                && SelectedTabItem != null
                && SelectedTabIndex != SelectedTabItem.Index)
            {
                SelectedTabIndex = SelectedTabItem.Index;
                Event.Send(EventType.SiteSpecificScrollToCenter, SelectedTabIndex);
                UpdateChildView();
            }
            else if (e.PropertyName == nameof(SelectedTabIndex) 
                     && SelectedTabItem != null
                     && SelectedTabIndex < TabItems.Count
                     && SelectedTabIndex >= 0
                     && SelectedTabIndex != SelectedTabItem.Index)
            {
                // The index was range-checked above before the matching tab is looked up. The
                // assignment below re-enters the handler, where the first branch finds the indexes
                // equal and stops.
                Event.Send(EventType.SiteSpecificScrollToCenter, SelectedTabIndex);    
                SelectedTabItem = TabItems.FirstOrDefault(x => x.Index == SelectedTabIndex);
                UpdateChildView();
            }
        }

        public async void UpdateChildView()
        {
            // Returns when the index has no page, for example 0 while ChildPages is still empty
            // after a failed load.
            if (SelectedTabIndex >= ChildPages.Count)
                return;
           
            var childData = ChildPages[SelectedTabIndex];
            if (childData != null && childData.ChildItem != null)
            {
                //Cached data
                ActiveChildData = ChildPages[SelectedTabIndex].ChildItem;
            }
            else
            {
                // No cached content, so the content is fetched.
                await LoadPartialData(_isFirstInit, GetChildPagesItem);
                _isFirstInit = false;
            }
        }

        public void InitializeLists()
        {
            foreach (var child in ChildPages)
            {
                // Index is the page's position in ChildPages, which UpdateChildView and
                // GetChildPagesItem use to find the page for a tab.
                TabItems.Add(new TabItem
                {
                    Index = ChildPages.IndexOf(child),
                    Title = child.Title,
                });
            }

            // SelectedTabIndex defaults to 0, equal to the first tab's Index, so the handler's
            // guard would not react. UpdateChildView is therefore called directly to load the
            // first tab.
            SelectedTabItem = TabItems.FirstOrDefault();
            UpdateChildView();
        }
        
        public async Task GetChildPages()
        {
            var result = await Service.GetChildPages(MenuItem.ExternalId);

            await ControlServiceResult(result, true);
            if (result.Success)
            {
                ChildPages = result.Data;
                // A successful result with no data is treated as an empty list.
                if (ChildPages == null)
                    ChildPages = new List<SitePageChildDto>();

                // With no children, the menu item itself becomes the single page, so its own
                // content is shown.
                if (!ChildPages.Any())
                {
                    ChildPages.Add(new SitePageChildDto
                    {
                        Title = MenuItem.Name,
                        PageExternalId = MenuItem.ExternalId,
                    });
                }

                InitializeLists();
            }
        }

        public async Task GetChildPagesItem()
        {
            // SelectedTabIndex is read when the request starts; the result is stored under that
            // same index and shown only if it is still selected when the request returns.
            var index = SelectedTabIndex;
            var result = await Service.GetChildPagesItem(ChildPages[index]?.PageExternalId);

            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // Caching on the DTO lets UpdateChildView show this tab later without another
                // request, even if another tab was selected meanwhile.
                ChildPages[index].ChildItem = result.Data;
                if (SelectedTabIndex == index)
                    ActiveChildData = result.Data; 
            }
        }
    }
}
