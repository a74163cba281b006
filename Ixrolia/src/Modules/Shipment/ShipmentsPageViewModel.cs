/*
 * Backs a two-tab shipments screen with an Incoming tab (index 0) and an Outgoing tab (index 1),
 * each shown by its own ShipmentListViewModel. Both list view models share one service. The view
 * model listens to its own property changes to keep the selected tab item and the selected index
 * in step, whichever one the view sets. After each real tab switch it rebuilds the page toolbar.
 * The Add button it creates opens OutgoingShipmentCreatePage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Xamarin.Forms;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using System.ComponentModel;

namespace Ixrolia.Modules.Shipment
{
    public class ShipmentsPageViewModel : BaseViewModel
    {
        public List<TabItem> _tabItems;
        public List<ShipmentListViewModel> _tabContents;
        public TabItem _selectedTabItem;
        public int _selectedTabIndex;

        public List<TabItem> TabItems
        {
            get => _tabItems;
            set => SetProperty(ref _tabItems, value);
        }

        public List<ShipmentListViewModel> TabContents
        {
            get => _tabContents;
            set => SetProperty(ref _tabContents, value);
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

        public ICommand NewShipmentCommand { get; set; }
        

        public ShipmentsPageViewModel(bool isSecondTab, IShipmentService service)
        {
            TabItems = new List<TabItem>()
            {
                new TabItem(){ Index=0,Title = AppResources.Incoming},
                new TabItem() {  Index=1,Title = AppResources.Outgoing},
            };

            // Order matches TabItems: position 0 gets false (Incoming) and position 1 gets true
            // (Outgoing).
            TabContents = new List<ShipmentListViewModel>()
            {
                new ShipmentListViewModel(false, service),
                new ShipmentListViewModel(true, service),
            };   
            
            // Commands must exist before the first selection below, so that the toolbar button
            // gets a non-null NewShipmentCommand.
            InitCommands();
            PropertyChanged+=ShipmentPageViewModel_PropertyChanged;
            // _selectedTabIndex starts at 0, so choosing the first tab causes no sync and no
            // toolbar build. Choosing the second sets SelectedTabIndex to 1 and adds the Add
            // button.
            SelectedTabItem = isSecondTab ? TabItems[1] : TabItems.FirstOrDefault();
        }

        public override void Init()
        {

        }
        protected override void InitCommands()
        {
            NewShipmentCommand = new CustomCommand(async () =>
            {
                await NavigationManager.NavigateTo(new OutgoingShipmentCreatePage(), false);
            });
        }



        private void ShipmentPageViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTabItem")
            {
                if(SelectedTabItem != null)
                {
                    // If setting the index raises this event again, the now-matching index ends
                    // the round trip instead of looping.
                    if(SelectedTabIndex != SelectedTabItem.Index)
                    {
                        SelectedTabIndex = SelectedTabItem.Index;
                        SetToolbarItem();
                    }
                }                
            }
            else if(SelectedTabItem != null && e.PropertyName== "SelectedTabIndex")
            {
                // Out-of-range indices such as -1 or 2 are ignored, so the current tab stays
                // selected.
                if(SelectedTabIndex < TabItems.Count && SelectedTabIndex >= 0)
                {
                    if(SelectedTabIndex != SelectedTabItem.Index)
                    {
                        SelectedTabItem = TabItems.FirstOrDefault(x => x.Index == SelectedTabIndex) ;
                        SetToolbarItem();
                    }
                }                
            }           
        }

        public void SetToolbarItem()
        {
            var page = NavigationManager.GetCurrentPage();
            var toolbarItems = page.ToolbarItems;
            // The exact type check means the toolbar changes only when the current page is
            // ShipmentsPage itself, not a subclass or another page.
            if (page.GetType() == typeof(ShipmentsPage) && toolbarItems != null)
            {
                if (toolbarItems.Count > 0)
                    toolbarItems.Clear();

                // Only the Outgoing tab gets the Add button. Switching to Incoming leaves the
                // toolbar empty.
                if (SelectedTabIndex == 1)
                {
                    toolbarItems.Add(new ToolbarItem()
                    {
                        Command = NewShipmentCommand,
                        IconImageSource = "add.png",
                        Text = AppResources.Add
                    });
                }
            }
        }
    }
}
