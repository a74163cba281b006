/*
 * View model for an offline QR pass screen: the constructor builds the commands, then loads the
 * current user and the cached site list and picks a selected site. Creating a QR code rereads the
 * cache and opens a pass page for the selected or first site. Switching site or retrying with
 * internet hands the main page to AppStartupPage.
 */
using FFImageLoading.Transformations;
using MvvmHelpers;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImage = FFImageLoading.Forms.CachedImage;

namespace Ixrolia.Modules.QrPass
{
	public class OfflineQrPassViewModel : BaseViewModel
	{
		/// <summary>
		/// Set only in GetSites when no site was selected yet; SiteChangeCommand compares against
		/// it, so choosing the current site again does nothing.
		/// </summary>
		SiteItem CurrentSite;

		ObservableRangeCollection<SiteItem> _sites;
		/// <summary>
		/// A null Sites gives false. GetSites raises this change itself, since the Sites setter
		/// does not.
		/// </summary>
		public bool HasMultipleSite => Sites?.Count > 1;
		public ObservableRangeCollection<SiteItem> Sites
		{
			get { return _sites; }
			set { SetProperty(ref _sites, value); }
		}

		User _user;
		public User User
		{
			get { return _user; }
			set { SetProperty(ref _user, value); }
		}

		SiteItem _selectedSite;
		public SiteItem SelectedSite
		{
			get { return _selectedSite; }
			set { SetProperty(ref _selectedSite, value); }
		}

		public ICommand CreateQrCodeCommand { get; set; }
		public ICommand RetryCommand { get; set; }

		public ICommand SiteChangeCommand { get; set; }


		public OfflineQrPassViewModel()
		{
			InitCommands();
			// Init is async void, so the constructor returns before the user and sites are loaded.
			Init();
		}

		public override async void Init()
		{
			await LoadInitData(invokeOnUIThread: true, GetUserInfo, GetSites);
		}

		protected override void InitCommands()
		{
			CreateQrCodeCommand = new CustomCommand(async () =>
			{
				var cachedQrData = await CacheHelper.GetAsync<List<SiteItem>>(CacheKeys.OfflineQrPassData);
				if (cachedQrData != null && cachedQrData.Any())
				{
					// With no selection the first cached site is used; an entry without a card
					// number opens PassCardNotFoundPage.
					var selected = SelectedSite ?? cachedQrData.FirstOrDefault();
					if (selected?.CardNumber != null)
					{
						NavigationManager.PushModalToRoot(new QrPassPage(selected));
					}
					else
					{
						NavigationManager.PushModalToRoot(new PassCardNotFoundPage());
					}
				}
			});

			SiteChangeCommand = new CustomCommand(async (e) =>
			{
				// The command parameter must be a SiteItem; any other value is ignored.
				if (e is SiteItem selectedSite && !selectedSite.Equals(CurrentSite))
				{
					App.IsMainPageInited = false;
					App.CanPushNotificationNavigate = false;
					await LoginProvider.SetCurrentSite(selectedSite);
					NavigationManager.SetToMainPage(new AppStartupPage(selectedSite, false, null, User));
				}
			});
						
			RetryCommand = new CustomCommand(() =>
			{
				// Without internet access only a two-second warning toast shows.
				if (Connectivity.NetworkAccess != NetworkAccess.Internet)
				{
					DialogManager.ShowToast(AppResources.NoInternet, TimeSpan.FromSeconds(2), ToastType.Warning);
				}
				else
				{
					NavigationManager.SetToMainPage(new AppStartupPage(null, false, null, null));
				}
			});
		}

		async Task GetSites()
		{
			var offlineSites = await CacheHelper.GetAsync<List<SiteItem>>(CacheKeys.OfflineQrPassData);

			if (offlineSites != null)
			{
				Sites ??= new ObservableRangeCollection<SiteItem>();

				Sites.AddRange(offlineSites);

				if (SelectedSite == null)
				{
					int currentSiteId = LoginProvider.GetCurrentSiteId();
					int currentProfileId = LoginProvider.GetCurrentProfileId();
					// With current site 5 and profile 2, the entry matching both wins; with no
					// match the first cached site is used, and an empty list leaves it null.
					SelectedSite = Sites.FirstOrDefault(x => x.SiteId == currentSiteId && x.ProfileId == currentProfileId) ?? Sites.FirstOrDefault();

					CurrentSite = SelectedSite;
				}

				OnPropertyChanged(nameof(HasMultipleSite));
			}
		}

		async Task GetUserInfo()
		{
			// SiteChangeCommand passes this User on to AppStartupPage.
			User = await LoginProvider.GetUserAsync();
		}

	}
}
