/*
 * Shows one help request, identified by the constructor's id, and lets its owner move it between
 * statuses. The constructor builds the commands and then loads the request through GetHelpDetail.
 * Most buttons set the shared UpdatedStatus field and then run UpdateStatus through
 * LoadPartialData. After a successful update, a popup is shown. Its button either reloads the
 * page, navigates back, or offers to publish the request again.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using MvvmHelpers;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Ixrolia.Core.ViewModel;
using Ixrolia.Core.Service;
using Ixrolia.Utility;
using Ixrolia.Globalization;
using Ixrolia.Modules.Campaign.Models;
using Ixrolia.Modules.Campaign;
using Ixrolia.Modules.Neighborhood.Models;

namespace Ixrolia.Modules.Neighborhood
{
	public class HelpDetailPageViewModel : BaseViewModel
	{
		/// <summary>
		/// This id is sent as DistressCallId in every update and is also the lookup key when
		/// loading the detail.
		/// </summary>
		private readonly int Id;
		/// <summary>
		/// This field is written by a command just before UpdateStatus runs, and UpdateStatus reads
		/// it for both the request and the popup choice.
		/// </summary>
		private HelpStatus UpdatedStatus;
		private HelpDetailDto _helpDetail;
		private readonly INeighborhoodService Service;
		private bool _cancelButtonVisiblity;
		private bool _reviewButtonVisibility;

		public HelpDetailDto HelpDetail
		{
			get { return _helpDetail; }
			set 
			{ 
				SetProperty(ref _helpDetail, value); 
			}
		}

		public bool CancelButtonVisibility
		{
			get { return _cancelButtonVisiblity; }
			set
			{ 
				SetProperty(ref _cancelButtonVisiblity, value); 
			}
		}

		public bool ReviewButtonVisibility
		{
			get { return _reviewButtonVisibility; }
			set 
			{ 
				SetProperty(ref _reviewButtonVisibility, value); 
			}
		}

		public ICommand CancelCommand { get; set; }
		public ICommand GoBackCommand { get; set; }
		public ICommand CallCommand { get; set; }
		public ICommand CommunicationPermissionRejectCommand { get; set; }
		public ICommand CommunicationPermissionApproveCommand { get; set; }
		public ICommand NeigborHelpedMeCommand { get; set; }
		public ICommand NeigborDidntHelpMeCommand { get; set; }
		public ICommand PublishAgainCommand { get; set; }
		public ICommand DontPublishAgainCommand { get; set; }
		public ICommand RefreshPageCommand { get; set; }

		public HelpDetailPageViewModel(INeighborhoodService service, int id)
		{
			Service = service;
			Id = id;
			// The commands are created before Init starts loading, so they exist by the time the
			// loaded detail is bound.
			InitCommands();
			Init();
		}

		public override async void Init()
		{
			await LoadInitData(true, GetHelpDetail);
		}

		protected override void InitCommands()
		{
			CancelCommand = new CustomCommand(async () =>
			{
				await LoadPartialData(true, Cancel);
			});

			GoBackCommand = new CustomCommand(() =>
			{
				NavigationManager.GoBack();
			});

			CallCommand = new CustomCommand(async e =>
			{
				// The command parameter is used only when it is a string; null or any other type
				// opens nothing.
				string phone = e as string;

				if (phone is not null)
					await Launcher.OpenAsync(new Uri($"tel:{phone}"));
			});

			CommunicationPermissionRejectCommand = new CustomCommand(async () =>
			{
				UpdatedStatus = HelpStatus.Canceled;
				await LoadPartialData(true, UpdateStatus);
			});

			CommunicationPermissionApproveCommand = new CustomCommand(async () =>
			{
				UpdatedStatus = HelpStatus.HelpFound;
				await LoadPartialData(true, UpdateStatus);
			});

			NeigborHelpedMeCommand = new CustomCommand(async () =>
			{
				UpdatedStatus = HelpStatus.Done;
				await LoadPartialData(true, UpdateStatus);
			});

			NeigborDidntHelpMeCommand = new CustomCommand(async () =>
			{
				// DontPublishAgainCommand and PublishAgainCommand are assigned later in this
				// method. They are read only when this command runs, after InitCommands has
				// finished.
				await DialogManager.ShowWarningInformationActionPopup(AppResources.HelpDetailPageViewModel_Yardim_isteginizi_tekrar, DontPublishAgainCommand, PublishAgainCommand,
					AppResources.Hayir, AppResources.Evet, AppResources.HelpDetailPageViewModel_Yardim_yerine_getirilmedi, string.Empty, closeIconManuel: true, closeControl: true);
			});

			PublishAgainCommand = new CustomCommand(async () =>
			{
				UpdatedStatus = HelpStatus.WaitingForHelp;
				await LoadPartialData(true, UpdateStatus);
			});

			DontPublishAgainCommand = new CustomCommand(async () =>
			{
				await LoadPartialData(true, Cancel);
			});

			RefreshPageCommand = new CustomCommand(async () =>
			{
				// The open popup is closed first, and then the detail is fetched again, so the
				// page stays open and shows the new status.
				await DialogManager.CloseActionPopup();
				await LoadInitData(true, GetHelpDetail);
			});
		}

		public async Task GetHelpDetail()
		{
			var result = await Service.GetHelpDetailById(Id, 1);

			if (result.Success)
			{
				HelpDetail = result.Data;

				// Only HelpFound and WaitingForHelp switch on a button; any other status leaves
				// both flags as they were.
				if (HelpDetail.Status == HelpStatus.HelpFound)
					ReviewButtonVisibility = true;
				else if (HelpDetail.Status == HelpStatus.WaitingForHelp)
					CancelButtonVisibility = true;
			}
		}

		public async Task Cancel()
		{
			// Unlike UpdateStatus, this always sends Canceled and ignores UpdatedStatus.
			var result = await Service.UpdateHelpStatus(new HelpUpdateDto { DistressCallId = Id, Status = HelpStatus.Canceled });

			await ControlServiceResult(result, true);

			if (result.Success)
			{
				// On success, the popup's button is wired to GoBackCommand, so confirming it
				// leaves the page.
				await DialogManager.ShowInformationPopup(DialogType.Success, AppResources.HelpDetailPageViewModel_Yardim_isteginiz_basariyla_iptal, null, AppResources.Tamam, GoBackCommand);
			}
		}

		public async Task UpdateStatus()
		{
			var result = await Service.UpdateHelpStatus(new HelpUpdateDto { DistressCallId = Id, Status = UpdatedStatus });

			await ControlServiceResult(result, true);

			if (result.Success)
			{
				// The message is chosen per status. Canceled maps to an empty string, but that
				// case is handled below with its own popup and never uses the message.
				var message = UpdatedStatus == HelpStatus.WaitingForHelp ? AppResources.HelpDetailPageViewModel_Yardim_isteginiz_yeniden_yayin :
									  UpdatedStatus == HelpStatus.HelpFound ? AppResources.HelpDetailPageViewModel_Tesekkurler_Iletisim_bilgileriniz :
									  UpdatedStatus == HelpStatus.Done ? AppResources.CampaignSummaryPage_Tesekkurler : string.Empty;

				// A rejection is followed by the publish-again prompt. Choosing
				// PublishAgainCommand re-enters this method with WaitingForHelp, and choosing
				// DontPublishAgainCommand runs Cancel.
				if (UpdatedStatus == HelpStatus.Canceled)
				{
					await DialogManager.ShowWarningInformationActionPopup(AppResources.HelpDetailPageViewModel_Yardim_isteginizi_tekrar, DontPublishAgainCommand, PublishAgainCommand,
					AppResources.Hayir, AppResources.Evet, AppResources.HelpDetailPageViewModel_Komsunuzun_cevabini, string.Empty, closeIconManuel: true, closeControl: true);
				}
				else if (UpdatedStatus == HelpStatus.HelpFound)
				{
					// HelpFound keeps the user on the page and refreshes it; WaitingForHelp and
					// Done go back instead.
					await DialogManager.ShowInformationPopup(DialogType.Success, message, null, AppResources.Tamam, RefreshPageCommand);
				}
				else
				{
					await DialogManager.ShowInformationPopup(DialogType.Success, message, null, AppResources.Tamam, GoBackCommand);
				}
			}
		}
	}
}
