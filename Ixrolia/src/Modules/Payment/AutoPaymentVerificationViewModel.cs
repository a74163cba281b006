/*
 * Drives a modal screen that confirms a saved card for automatic payment using a one-time code and
 * the card's CVV. On construction it asks the payment service to send a code for the card and then
 * runs a 180-second on-screen countdown. Resending restarts the countdown and sends again under
 * the same conversation id. Accept validates both inputs and posts them with the card guid and
 * that id. On success it raises an app event and closes the modal.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Core.Validation;
using Ixrolia.Helper;
using Ixrolia.Globalization;
using Xamarin.Forms;
using Ixrolia.Utility;
using Ixrolia.Core.Service;
using SkiaSharp;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.Payment.Models;
using SkiaSharp;

namespace Ixrolia.Modules.Payment
{
    public class AutoPaymentVerificationViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Wall-clock start of the current countdown. Each tick measures elapsed time from it, and
        /// a resend overwrites it.
        /// </summary>
        private DateTime CounterStartedTime;

        private readonly string CardGuid;
        /// <summary>
        /// Created once per view model, so the first send, every resend and the final check all
        /// carry the same id.
        /// </summary>
        private readonly string ConversationId;
        private string _logoName;
        private TimeSpan _counterDuration;
        private string _accountPhoneNumber;

        #endregion
        #region Properties

        /// <summary>
        /// Countdown length in seconds, set to 180 in the constructor.
        /// </summary>
        private int VerificationCodeTimeSpan { get; set; }

        public string LogoName
        {
            get => _logoName;
            set => SetProperty(ref _logoName, value);
        }

        public TimeSpan CounterDuration
        {
            get => _counterDuration;
            set => SetProperty(ref _counterDuration, value);
        }

        public ValidatableProperty<string> CvvCode { get; set; }


        public ValidatableProperty<string> VerificationCode { get; set; }


        public string AccountPhoneNumber
        {
            get => _accountPhoneNumber;
            set => SetProperty(ref _accountPhoneNumber, value);
        }

        private readonly IPaymentService Service;

        #endregion

        #region Commands

        public ICommand AcceptCommand { get; set; }
        public ICommand ReSendCommand { get; set; }

        public ICommand NavigateToBack { get; set; }

        #endregion


        public AutoPaymentVerificationViewModel(string cardGuid, IPaymentService service)
        {
            this.Service = service;
            CardGuid = cardGuid;
            ConversationId = Guid.NewGuid().ToString();
            VerificationCodeTimeSpan = 180;
            AccountPhoneNumber = LoginProvider.GetUser()?.PhoneNumber;
            CvvCode = new ValidatableProperty<string>(isReactive: false);
            VerificationCode = new ValidatableProperty<string>(isReactive: false);
            // Init is async void, so the constructor does not wait for the code to be sent. It
            // resumes at Init's first await and then adds the validations.
            Init();
            AddValidations();
        }

        public override async void Init()
        {
            InitCommands();
            LogoName = App.ResourceManager.GetLogoName();
            // The countdown starts only after this first send has finished.
            await LoadInitData(true, SendVerificationCode);
            StarTimer();
        }

        protected override void InitCommands()
        {
            AcceptCommand = new CustomCommand(async e =>
            {
                // Nothing is posted unless both fields pass.
                if (ValidateFields())
                {
                    await LoadPartialData(true, CheckVerificationCode);
                }

            });

            ReSendCommand = new CustomCommand(async e =>
            {
                // Unlike Init, the countdown restarts before the send is awaited.
                StarTimer();
                await LoadPartialData(true, SendVerificationCode);
            });


            NavigateToBack = new CustomCommand(e =>
            {
                NavigationManager.PopModal();
            });
        }

        private void AddValidations()
        {
            // The length test runs once, at construction, and only decides whether the rule is
            // attached. It is not part of the rule itself.
            if (CvvCode.Value == null || CvvCode.Value.Length < 3)
                CvvCode.Validations.Add(new IsNotNullOrEmptyRule<string>
                {
                    ValidationMessage = AppResources.EnterValidCvcCode
                });

            if (VerificationCode.Value == null || VerificationCode.Value.Length < 4)
                VerificationCode.Validations.Add(new IsNotNullOrEmptyRule<string>
                {
                    ValidationMessage = AppResources.EnterValidVerificationCode
                });
        }

        public bool ValidateFields()
        {
            // Both fields are validated before the results are combined, so each field gets its
            // own message.
            CvvCode.Validate();
            VerificationCode.Validate();
            return CvvCode.IsValid && VerificationCode.IsValid;
        }

        private void StarTimer()
        {
            CounterDuration = TimeSpan.FromSeconds(VerificationCodeTimeSpan);
            CounterStartedTime = DateTime.Now;
            // Returning false from the callback stops this timer. A timer started earlier by a
            // resend keeps ticking on the same shared start time and also updates CounterDuration.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                var elapsedTime = DateTime.Now - CounterStartedTime;
                if (elapsedTime.TotalSeconds > VerificationCodeTimeSpan)
                {
                    CounterDuration = TimeSpan.FromSeconds(0);
                    return false;
                }

                // If the displayed value trails the real remaining time by more than a second, it
                // is snapped back; otherwise it drops by one. Example: with 20.4 s elapsed and 150
                // shown, 180 - 20.4 - 150 = 9.6, so the display becomes Convert.ToInt16(159.6) =
                // 160. With 10.2 s elapsed and 170 shown, the difference is -0.2, so the display
                // goes to 169.
                if (VerificationCodeTimeSpan - elapsedTime.TotalSeconds - CounterDuration.TotalSeconds > 1)
                {
                    CounterDuration = TimeSpan.FromSeconds(Convert.ToInt16(VerificationCodeTimeSpan - elapsedTime.TotalSeconds));
                }
                else
                {
                    CounterDuration = TimeSpan.FromSeconds(CounterDuration.TotalSeconds - 1);
                }

                return !(CounterDuration.TotalSeconds <= 0);
            });
        }

        #region Methods


        public async Task SendVerificationCode()
        {
            // The conversation id ties this send to the later check.
            ServiceResult<object> result = await Service.SendVerificationCode(CardGuid, ConversationId);
            await ControlServiceResult(result, true);
        }

        public async Task CheckVerificationCode()
        {
            VerificationCodeDto postData = new VerificationCodeDto()
            {
                SaveCardConversationId = ConversationId,
                Otp = VerificationCode.Value,
                Cvv = CvvCode.Value,
                CardInfo = new VerificationCardInfoDto()
                {
                    Guid = CardGuid,
                    AutoPaymentType = 0
                }
            };

            ServiceResult<object> result = await Service.CheckVerificationCode(postData);
            // The result is handled before Success is read. On success, listeners are notified
            // through the AutoPaymentSaveProfile event and the modal closes.
            await ControlServiceResult(result, false);

            if (result.Success)
            {
                Event.Send("AutoPaymentSaveProfile");
                NavigationManager.PopModal();
            }
        }
        #endregion
    }
}
