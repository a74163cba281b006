/*
 * Lists the campaigns of one CampaignType in pages of TakeCount. Each further page is appended; a
 * refresh or a category change clears the list. Init registers GetCampaigns for pagination and
 * then hands the category, membership-status and first-page loaders to LoadInitData. Categories
 * apply only to the Campaign type: their list starts with a local All entry whose Id of -1 is sent
 * as categoryId=-1. The status call sets IsNewUser when the user has not joined.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Globalization;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Utility;
using MvvmHelpers;

namespace Ixrolia.Modules.SpecialOffers
{
    /// <summary>
    /// The campaigns of one type, page by page, optionally only those the user applied for.
    /// Campaigns (privileges) can be narrowed by category; non-members see the VelledorLife sign-up
    /// footer.
    /// </summary>
    public class CampaignsPageViewModel : BaseViewModel
    {
        private readonly ISpecialOfferService _service;
        private readonly CampaignType _type;
        private readonly bool _onlyApplied;
        private bool _isNewUser;
        private List<CampaignCategoryDto> _categories;
        private CampaignCategoryDto _selectedCategory;

        public CampaignsPageViewModel(CampaignType type, bool onlyApplied, ISpecialOfferService service)
        {
            _type = type;
            _onlyApplied = onlyApplied;
            _service = service;
            InitCommands();
            Init();
        }

        /// <summary>
        /// Any type other than Insurance and Concierge falls to the last arm, the only one that
        /// looks at onlyApplied. For example, Campaign with onlyApplied true shows
        /// PrivilegesIEnjoy.
        /// </summary>
        public string PageTitle => _type switch
        {
            CampaignType.Insurance => AppResources.Insurance,
            CampaignType.Concierge => AppResources.Concierge,
            _ => _onlyApplied ? AppResources.PrivilegesIEnjoy : AppResources.MyPrivileges
        };

        public bool IsConcierge => _type == CampaignType.Concierge;
        public bool HasCategory => _type == CampaignType.Campaign;
        public bool IsNewUser { get => _isNewUser; set => SetProperty(ref _isNewUser, value); }
        public ObservableRangeCollection<CampaignDto> Campaigns { get; } = new ObservableRangeCollection<CampaignDto>();
        public List<CampaignCategoryDto> Categories { get => _categories; set => SetProperty(ref _categories, value); }
        public string NotFoundButtonText => AppResources.BrowseSpecialOffers;

        /// <summary>
        /// Choosing another category loads its campaigns from the first page.
        /// </summary>
        public CampaignCategoryDto SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                // isChanged is taken before the assignment. The first assignment, from null to All
                // in GetCategories, therefore does not reload, since Init already loads the first
                // page. Picking the same category again also does nothing.
                var isChanged = _selectedCategory != null && _selectedCategory != value;
                if (SetProperty(ref _selectedCategory, value) && isChanged)
                    _ = LoadInitData(true, () => GetCampaigns(true));
            }
        }

        public ICommand RefreshCommand { get; set; }
        public ICommand DetailCommand { get; set; }
        public ICommand GoBackCommand { get; set; }
        /// <summary>
        /// The VelledorLife sign-up page is not in the first commit, so "Sign up" has nothing to
        /// open yet.
        /// </summary>
        public ICommand VelledorLifeRegisterCommand { get; set; }

        public override async void Init()
        {
            // Pagination calls GetCampaigns without clearing, so each next page is appended at
            // skip = Campaigns.Count.
            InitPagination(() => GetCampaigns(), TakeCount);
            await LoadInitData(true, GetCategories, GetVelledorLifeStatus, () => GetCampaigns());
        }

        protected override void InitCommands()
        {
            // Refresh passes shouldClearList true, so it reloads from skip 0 and replaces the
            // list.
            RefreshCommand = new CustomCommand(async () => await LoadRefreshData(false, GetCampaigns(true)));
            DetailCommand = new CustomCommand(async (e) =>
            {
                // The tapped item arrives as the command parameter; any other parameter is
                // ignored.
                if (e is CampaignDto campaign)
                    await NavigationManager.NavigateTo(new CampaignDetailPage(campaign.ExternalId));
            });
            GoBackCommand = new CustomCommand(NavigationManager.GoBack);
        }

        private async Task GetCampaigns(bool shouldClearList = false)
        {
            // Skip is 0 when clearing and otherwise the count already shown. With TakeCount 10 and
            // 20 items loaded, the call asks for take 10, skip 20. No category sends -1.
            // onlyApplied false passes null, so isApplied is left off and every campaign is
            // listed.
            var result = await _service.GetCampaigns(_type, TakeCount, shouldClearList ? 0 : Campaigns.Count,
                _selectedCategory?.Id ?? -1, _onlyApplied ? true : null);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // A short page means the server has nothing more.
            EndOfPage = result.Data == null || result.Data.Count < TakeCount;
            // Clearing happens only after a successful response, so a failed refresh keeps the old
            // items.
            if (shouldClearList)
                Campaigns.Clear();
            if (result.Data != null)
                Campaigns.AddRange(result.Data);
        }

        private async Task GetCategories()
        {
            // Insurance and concierge lists have no categories, so SelectedCategory stays null and
            // categoryId is sent as -1.
            if (!HasCategory)
                return;

            var result = await _service.GetCampaignCategories();
            // A failed call leaves Categories null and SelectedCategory unset. Campaigns then
            // still load with categoryId -1.
            if (!result.Success)
                return;

            var all = new CampaignCategoryDto { Id = -1, Name = AppResources.All };
            // A null list from the server still yields a strip holding only All.
            Categories = new[] { all }.Concat(result.Data ?? new List<CampaignCategoryDto>()).ToList();
            SelectedCategory = all;
        }

        private async Task GetVelledorLifeStatus()
        {
            var result = await _service.GetVelledorLifeStatus();
            // On failure IsNewUser keeps its value. A null status differs from NotJoined, so it
            // sets IsNewUser to false.
            if (result.Success)
                IsNewUser = result.Data?.Status == VelledorLifeStatus.NotJoined;
        }
    }
}
