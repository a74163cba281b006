/*
 * Maps a LeaseContractStatus to the colour, localized text, icon file name and list group header
 * used to present a lease. The text and icon mappings take a canPay flag, which LeaseDetailDto
 * computes, so an Approved contract can show a pay label and a wallet icon instead of the approved
 * ones. A status not listed in a switch falls to that switch's default branch.
 */
using Xamarin.Forms;

namespace Ixrolia.Modules.Lease
{
    public static class LeaseStatusExtension
    {
        /// <summary>
        /// Both pending states map to the warning colour. Cancelled and any unlisted value take the
        /// default success colour.
        /// </summary>
        public static Color ToBoxColor(this LeaseContractStatus status)
        {
            switch (status)
            {
                case LeaseContractStatus.PendingApprove:
                    return IxroliaColors.WarningColor;
                case LeaseContractStatus.PendingContract:
                    return IxroliaColors.WarningColor;
                case LeaseContractStatus.Approved:
                    return IxroliaColors.SuccessColor;
                case LeaseContractStatus.Rejected:
                    return IxroliaColors.ErrorColor;
                default:
                    return IxroliaColors.SuccessColor;
            }
        }

        /// <summary>
        /// Matches ToBoxColor except that Approved uses the primary colour instead of the success
        /// colour.
        /// </summary>
        public static Color ToColor(this LeaseContractStatus status)
        {
            switch (status)
            {
                case LeaseContractStatus.PendingApprove:
                    return IxroliaColors.WarningColor;
                case LeaseContractStatus.PendingContract:
                    return IxroliaColors.WarningColor;
                case LeaseContractStatus.Approved:
                    return IxroliaColors.PrimaryColor;
                case LeaseContractStatus.Rejected:
                    return IxroliaColors.ErrorColor;
                default:
                    return IxroliaColors.SuccessColor;
            }
        }

        /// <summary>
        /// Rejected shows the Cancelled resource and Cancelled shows the Passive resource. An
        /// unlisted value yields an empty string. With canPay true, Approved reads as Pay.
        /// </summary>
        public static string ToText(this LeaseContractStatus status, bool canPay)
        {
            switch (status)
            {
                case LeaseContractStatus.PendingApprove:
                    return Globalization.AppResources.PendingApproval;
                case LeaseContractStatus.PendingContract:
                    return Globalization.AppResources.PendingContract;
                case LeaseContractStatus.Approved:
                    return canPay ? Globalization.AppResources.Pay : Globalization.AppResources.Approved;
                case LeaseContractStatus.Rejected:
                    return Globalization.AppResources.Cancelled;
                case LeaseContractStatus.Cancelled:
                    return Globalization.AppResources.Passive;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only Approved with canPay true returns Wallet.svg. Every other status and flag
        /// combination returns TicketClock.svg, including PendingContract, Rejected and Cancelled
        /// through the default branch.
        /// </summary>
        public static string ToIcon(this LeaseContractStatus status, bool canPay)
        {
            switch (status)
            {
                case LeaseContractStatus.PendingApprove:
                    return "TicketClock.svg";
                case LeaseContractStatus.Approved:
                    return canPay ? "Wallet.svg" : "TicketClock.svg";
                default:
                    return "TicketClock.svg";
            }
        }

        /// <summary>
        /// Gives section titles for grouping contracts by status. The pairing follows ToText:
        /// Cancelled goes under payment-passive contracts and Rejected under cancelled contracts.
        /// An unlisted value yields an empty string.
        /// </summary>
        public static string ToGroupHeaderText(this LeaseContractStatus status)
        {
            switch (status)
            {
                case LeaseContractStatus.PendingApprove:
                    return Globalization.AppResources.ContractsPendingApproval;
                case LeaseContractStatus.Approved:
                    return Globalization.AppResources.ApprovedContracts;
                case LeaseContractStatus.Cancelled:
                    return Globalization.AppResources.PaymentPassiveContracts;
                case LeaseContractStatus.Rejected:
                    return Globalization.AppResources.CancelledContracts;
                case LeaseContractStatus.PendingContract:
                    return Globalization.AppResources.PendingContract;
                default:
                    return "";
            }
        }
    }
}
