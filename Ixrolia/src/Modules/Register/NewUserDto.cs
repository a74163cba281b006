/*
 * Carries a new user's registration input, including verification code and campaign notification
 * choices.
 */
namespace Ixrolia.Modules.Register
{
    public  class NewUserDto
    {
        public string FullName { get; set; }
        public string Password { get; set; }
        public string VerificationCode { get; set; }
        public string PhoneNumber { get; set; }
        public string EmailAddress { get; set; }
        public bool CampaignMailNotification { get; set; }
        /// <summary>
        /// SMS campaign notifications default to on, while mail notifications default to off.
        /// </summary>
        public bool CampaignSmsNotification { get; set; } = true;
  }
}
