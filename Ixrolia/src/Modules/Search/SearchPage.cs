/*
 * Builds the search page in code: a SearchBar bound to the view model's SearchText sits above a
 * ListView bound to its Items. Typing therefore drives the view model's filtering or server
 * search, and the page only titles, shows and returns the picked item.
 */
using System;
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Search
{
    /// <summary>
    /// A searchable list of one SearchPageType shown with the caller's item template: picking an
    /// item hands it to onItemSelected and goes back; onBack runs whenever the page closes.
    /// </summary>
    public class SearchPage : BaseViewPage
    {
        private readonly Action _onBack;

        public SearchPage(Action<object> onItemSelected, Action onBack, SearchPageType type, object foreignKey, object selectedItem, ApplicationType applicationType, DataTemplate itemTemplate)
        {
            _onBack = onBack;
            // foreignKey is an object, so it is matched to the view model's parameter by the name
            // "foreignKey" rather than by type.
            InitViewModel<SearchPageViewModel>(new TypedParameter(typeof(SearchPageType), type), new NamedParameter("foreignKey", foreignKey), new TypedParameter(typeof(ApplicationType), applicationType));
            Title = type switch
            {
                SearchPageType.City => AppResources.SelectCity,
                SearchPageType.Site => AppResources.SelectSite,
                SearchPageType.Apartment => AppResources.SelectApartment,
                SearchPageType.District => AppResources.SelectDistrict,
                SearchPageType.PhoneMask => AppResources.SelectCountry,
                _ => AppResources.Search
            };

            var search = new SearchBar { Placeholder = AppResources.TypeToBeginSearch };
            search.SetBinding(SearchBar.TextProperty, nameof(SearchPageViewModel.SearchText));

            // selectedItem only preselects the list's highlight and does not change what is
            // loaded.
            var list = new ListView { HasUnevenRows = true, ItemTemplate = itemTemplate, SelectedItem = selectedItem };
            list.SetBinding(ListView.ItemsSourceProperty, nameof(SearchPageViewModel.Items));
            list.ItemTapped += (sender, e) =>
            {
                // The item is reported before going back, and leaving the page triggers
                // OnDisappearing, so onBack also runs after a pick.
                onItemSelected?.Invoke(e.Item);
                NavigationManager.GoBack();
            };

            Content = new StackLayout { Spacing = 0, Children = { search, list } };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _onBack?.Invoke();
        }
    }
}
