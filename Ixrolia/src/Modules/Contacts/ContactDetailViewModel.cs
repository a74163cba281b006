/*
 * Backs a contact detail screen: the constructor stores the given contact, then Init builds two
 * commands that each take a string parameter, start an email or a phone call with it, and record
 * an analytics event.
 */
using Ixrolia.Core.ViewModel;
using Ixrolia.Helper;
using Ixrolia.Modules.Contacts.Models;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Contacts
{
    public class ContactDetailViewModel : BaseViewModel
    {
        ContactDetailDto _currentContact;

        public ContactDetailDto CurrentContact
        {
            get { return _currentContact; }
            set { SetProperty(ref _currentContact, value); }
        }

        public System.Windows.Input.ICommand SendMailCommand { get; set; }
        public System.Windows.Input.ICommand CallCommand { get; set; }

        public ContactDetailViewModel(ContactDetailDto contact)
        {
            // Assigned through the property rather than the field, so the change goes through
            // SetProperty.
            CurrentContact = contact;
            Init();
        }

        #region Commands & Actions
        public override void Init()
        {
            InitCommands();
        }

        protected override void InitCommands()
        {
            // The base class sets up its commands first, and the two below are then assigned.
            base.InitCommands();
            SendMailCommand = new CustomCommand(e =>
            {
                // A null or non-string parameter fails this pattern match, so no mail is started
                // and no event is tracked.
                if (e is string EmailAddress)
                {
                    EmailAddress.SendEmail();
                    AnalyticsHelper.TrackAppEvent(DependencyServices.EventCategory.ContactsMail);
                }
            });

            CallCommand = new CustomCommand(z =>
            {
                // Same guard as the mail command: only a string parameter starts the call and logs
                // its event.
                if (z is string PhoneNumber)
                {
                    PhoneNumber.CallNumber();
                    AnalyticsHelper.TrackAppEvent(DependencyServices.EventCategory.ContactsPhone);
                }
            });
        }
        #endregion
    }
}
