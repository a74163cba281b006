/*
 * Loads one news item by its guid through the news feed service and turns its gallery images into
 * a bindable collection for a page that shows them in one or three columns. The constructor builds
 * the two layout tabs, wires the commands and starts the load without waiting for it. Choosing a
 * tab resizes every loaded image and replaces the grid layout. Tapping an image opens a carousel
 * over the whole collection. The sticky header flag is set by the stick and unstick commands, and
 * is also cleared on Android when a tab is chosen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Modules.NewsFeed;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Gallery
{
    public class GalleryPageViewModel : BaseViewModel
    {
        private readonly string NewsGuid;
        /// <summary>
        /// Column count of the last chosen tab; it starts at 1 to match the initially selected tab
        /// and layout.
        /// </summary>
        public int RowCount = 1;

        private GridItemsLayout galleryRowCount;

        public GridItemsLayout GalleryRowCount
        {
            get { return galleryRowCount; }
            set { SetProperty(ref galleryRowCount, value); }
        }

        private bool _showStickyHeader;

        public bool ShowStickyHeader
        {
            get => _showStickyHeader;
            set
            {
                if (value == _showStickyHeader) return;
                _showStickyHeader= value;
                OnPropertyChanged(nameof(ShowStickyHeader));
            }
        } 

        private NewsDetailDto _newsDetail;

        public NewsDetailDto NewsDetail
        {
            get { return _newsDetail; }
            set { SetProperty(ref _newsDetail, value); }
        }

        private List<TabItem> tabItems;

        public List<TabItem> TabItems
        {
            get { return tabItems; }
            set { SetProperty(ref tabItems, value); }
        }

        private ObservableRangeCollection<GalleryImageDto> galleries;

        public ObservableRangeCollection<GalleryImageDto> Galleries
        {
            get { return galleries; }
            set { SetProperty(ref galleries, value); }
        }

        public ICommand SelectImageCommand { set; get; }
        public ICommand TabItemSelectedCommand { set; get; }
        public ICommand StickHeaderCommand { set; get; }
        public ICommand UnstickHeaderCommand { set; get; }


        private readonly INewsFeedService Service;

        public GalleryPageViewModel(string guid, INewsFeedService service)
        {
            Service = service;
            NewsGuid = guid;
            // Each tab's Index is also the column count that TabItemSelectedCommand receives: 1
            // gives the single view and 3 gives a three-column grid.
            TabItems = new List<TabItem>()
            {
                new TabItem()
                {
                    Index = 1,
                    IconSource = "SingleView.svg",
                    IsSelected = true,
                },
                new TabItem()
                {
                    Index = 3,
                    IconSource = "GridView.svg",
                }
            };

            GalleryRowCount = new GridItemsLayout(1, ItemsLayoutOrientation.Vertical);
            InitCommands();
            // Init is async void, so the constructor returns before loading ends, and Galleries
            // stays null until a successful result arrives.
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, GetNewsById);
        }

        protected override void InitCommands()
        {
            TabItemSelectedCommand = new Command((e) =>
            {
                // Only an int parameter is handled; any other value leaves the layout unchanged.
                if (e is int i)
                {
                    int rowCount = i;
                    RowCount = rowCount;

                    //clear all selection except selected
                    foreach (var item in TabItems)
                        item.IsSelected = item.Index == rowCount;


                    if (Galleries != null)
                    foreach (var gal in Galleries)
                    {
                        // In the grid, tile width is (DeviceWidth - 28) / 3 and height is fixed at
                        // 120. For example, a device width of 388 gives 120 by 120 tiles. In the
                        // single view each image goes back to its display size.
                        gal.DynamicWidth = RowCount == 1 ? gal.DisplayWidth : (App.DeviceWidth - 28) / 3.0;
                        gal.DynamicHeight = RowCount == 1 ? gal.DisplayHeight : 120;
                    }

                    // A new layout object is assigned instead of editing the old one, so
                    // SetProperty sees a different value and raises the change.
                    GalleryRowCount = new GridItemsLayout(rowCount, ItemsLayoutOrientation.Vertical)
                    {
                        HorizontalItemSpacing = 4,
                        VerticalItemSpacing = 0
                    };
                    
                    if(Device.RuntimePlatform == Device.Android)
                        ShowStickyHeader = false;

                }
            });

            SelectImageCommand = new CustomCommand((e) =>
            {
                // Nothing opens until the images have loaded, because Galleries is null before
                // then.
                if (e is GalleryImageDto itemSelected && Galleries != null)
                    NavigationManager.PushModalToRoot(new GalleryCarousel(Galleries, itemSelected));
            });

            StickHeaderCommand = new Command(() =>
            {
                ShowStickyHeader = true;
            });

            UnstickHeaderCommand = new Command(() =>
            {
                ShowStickyHeader = false;
            });
        }


        public async Task GetNewsById()
        {
            var result = await Service.GetNewsById(NewsGuid);

            await ControlServiceResult(result, true);

            if (result.Success)
            {
                // The collection is created only once, so a second call appends the images again
                // rather than replacing them.
                Galleries ??= new ObservableRangeCollection<GalleryImageDto>();
                foreach (var galleryImage in result.Data.Galleries)
                {
                    var galleryImageTmp = new GalleryImageDto()
                    {
                        Url = galleryImage.ImageUrl,
                        Height = galleryImage.Height,
                        Width = galleryImage.Width,
                    };
                    // New items start at their display size, which is the size used by the
                    // single-column layout.
                    galleryImageTmp.DynamicWidth = galleryImageTmp.DisplayWidth;
                    galleryImageTmp.DynamicHeight = galleryImageTmp.DisplayHeight;
                    Galleries.Add(galleryImageTmp);
                }

                // NewsDetail is assigned only after the images have been added to Galleries.
                NewsDetail = result.Data;
            }
        }

    }
}
