/*
 * Keeps two lists: _loaded holds what the last load returned, and Items holds what the page shows.
 * For fixed lists, Init loads once and Filter narrows _loaded on each change of text. For Site and
 * Location, nothing loads until text is typed, and each change of SearchText reloads from the
 * server with that text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;

namespace Ixrolia.Modules.Search
{
    /// <summary>
    /// The list a search page offers for its type. Sites and locations are searched on the server
    /// with the typed text; the other lists are loaded once and narrowed by their names.
    /// </summary>
    public class SearchPageViewModel : BaseViewModel
    {
        private readonly SearchPageType _type;
        private readonly object _foreignKey;
        private readonly ApplicationType _applicationType;
        private readonly ISearchService _searchService;
        /// <summary>
        /// Typed as object so that cities, districts, masks and apartments can share one list and
        /// one Filter.
        /// </summary>
        private List<object> _loaded = new List<object>();
        private List<object> _items = new List<object>();
        private string _searchText;

        public SearchPageViewModel(SearchPageType type, object foreignKey, ApplicationType applicationType, ISearchService searchService)
        {
            _type = type;
            _foreignKey = foreignKey;
            _applicationType = applicationType;
            _searchService = searchService;
            Init();
        }

        public List<object> Items { get => _items; private set => SetProperty(ref _items, value); }

        public string SearchText
        {
            get => _searchText;
            set
            {
                // SetProperty returns false for unchanged text, which skips both reloading and
                // filtering.
                if (!SetProperty(ref _searchText, value))
                    return;

                if (IsSearchedOnServer)
                    LoadPartialData(false, Load);
                else
                    Filter();
            }
        }

        /// <summary>
        /// Server-searched types never filter locally, and Init loads nothing for them.
        /// </summary>
        private bool IsSearchedOnServer => _type == SearchPageType.Site || _type == SearchPageType.Location;

        public override async void Init()
        {
            if (!IsSearchedOnServer)
                await LoadInitData(true, Load);
        }

        private async Task Load()
        {
            switch (_type)
            {
                case SearchPageType.City: await Take(await _searchService.GetCities()); break;
                // Districts and sites cast the foreign key to an int, while apartments cast it to
                // a string.
                case SearchPageType.District: await Take(await _searchService.GetDistrictsByCityId((int)_foreignKey)); break;
                case SearchPageType.PhoneMask: await Take(await _searchService.GetPhoneMasks()); break;
                case SearchPageType.Site: await Take(await _searchService.SearchSite(SearchText, (int)_foreignKey, null)); break;
                case SearchPageType.Location: await Take(await _searchService.GetLocations(SearchText)); break;
                case SearchPageType.Apartment:
                    // Blocks are fetched first, then the apartments of each block one after
                    // another, all merged into one list. A failed call shows its message and
                    // contributes no items.
                    var blocks = await _searchService.GetBlock((string)_foreignKey, _applicationType);
                    await ControlServiceResult(blocks, showMessageIfFail: true);
                    var apartments = new List<object>();
                    foreach (var block in blocks.Data ?? new List<Register.BlockDto>())
                    {
                        var result = await _searchService.GetApartments(block.Id, _applicationType);
                        await ControlServiceResult(result, showMessageIfFail: true);
                        apartments.AddRange(result.Data ?? new List<ApartmentDto>());
                    }
                    _loaded = apartments;
                    Filter();
                    break;
            }
        }

        private async Task Take<T>(ServiceResult<List<T>> result)
        {
            await ControlServiceResult(result, showMessageIfFail: true);
            // Null data becomes an empty list, so Items is never null.
            _loaded = result.Data?.Cast<object>().ToList() ?? new List<object>();
            Filter();
        }

        private void Filter()
        {
            // Server results are shown as they are. Otherwise, text " gate " is trimmed to "gate"
            // and matches a Name of "North Gate" regardless of case, while items without a string
            // Name never match.
            Items = IsSearchedOnServer || string.IsNullOrWhiteSpace(SearchText)
                ? _loaded
                : _loaded.Where(x => (x.GetType().GetProperty("Name")?.GetValue(x) as string)?.IndexOf(SearchText.Trim(), System.StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        }
    }
}
