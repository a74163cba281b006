/*
 * Backs a modal screen showing a QR pass for one site. The constructor creates the commands,
 * generates the first QR payload at once, and then starts loading the signed-in user. Each refresh
 * salts and hashes a timestamped card-and-site string, then encrypts that hash together with the
 * card number and time into QrData.
 */
using Xamarin.Forms;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Utility;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Ixrolia.Modules.QrPass
{
    public class QrPassViewModel : BaseViewModel
    {
        private const string qrHashSalt = "QR_HASH_SALT_PLACEHOLDER";
        
        private SiteItem _selectedSite;
        public SiteItem SelectedSite
        {
            get => _selectedSite;
            set => SetProperty(ref _selectedSite, value);
        }

        private string _qrData;
        public string QrData
        {
            get => _qrData;
            set => SetProperty(ref _qrData, value);
        }

        private int _qrRefreshInterval;
        public int QrRefreshInterval
        {
            get => _qrRefreshInterval;
            set => SetProperty(ref _qrRefreshInterval, value);
        }

        private User _user;
        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public ICommand RefreshQrCommand { get; set; }
        public ICommand CloseCommand { get; set; }

        public QrPassViewModel(SiteItem siteItem)
        {
            SelectedSite = siteItem;
            InitCommands();
            // InitCommands must run first because this command does not exist until then. Running
            // it here gives the QR a value before the user load finishes.
            RefreshQrCommand.Execute(null);
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(false ,GetUserInfo);
        }

        protected override void InitCommands()
        {
            RefreshQrCommand = new Command(GenerateNewQrData);
            CloseCommand = new CustomCommand(NavigationManager.PopModal);
        }

        private void GenerateNewQrData()
        {
            if (SelectedSite == null) return;

            // A missing card number is written as UNKNOWN, so the payload is still built.
            string actualCardNumber = SelectedSite.CardNumber ?? "UNKNOWN";
            // The stamp is 14 digits, from year to second, in local time. The same stamp goes into
            // both the hash input and the encrypted text.
            string currentTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string tsDataForHash = $"0_{actualCardNumber}_{currentTime}_{SelectedSite.SiteId}";
            
            string tsHash = HashUtils.GetMD5HashWithSalt(tsDataForHash, qrHashSalt);
            // The site id appears only inside the hash input, not in the encrypted text.
            string sensitiveDataToEncrypt = $"{tsHash}_0_{actualCardNumber}_{currentTime}";
            
            QrData = HashUtils.Encrypt(sensitiveDataToEncrypt, qrHashSalt);
            
            // Resetting to 0 first means listeners see a change even when the site's interval
            // equals the current value, unless that interval is itself 0.
            QrRefreshInterval = 0;
            QrRefreshInterval = SelectedSite.QrRefreshInterval;
        }

        private async Task GetUserInfo()
        {
            User = await LoginProvider.GetUserAsync();
        }
    }
}
