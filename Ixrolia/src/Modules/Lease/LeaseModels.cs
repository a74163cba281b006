/*
 * Holds the lease data exchanged as JSON and derives display state from it. LeaseDetailDto carries
 * a contract's stored fields. Its JsonIgnore properties are left out of serialization and turn
 * Status and PaymentUrl into flags, a colour, a text and an icon through the LeaseStatusExtension
 * methods. ToCreate copies the fields into a LeaseCreateDto. LeasePaymentDto and
 * LeasePaymentMailDto are plain carriers for a payment record and an email address.
 */
using System;
using System.Linq;
using MvvmHelpers;
using Newtonsoft.Json;
using Ixrolia.Entities;
using Xamarin.Forms;

// ReSharper disable InconsistentNaming

namespace Ixrolia.Modules.Lease
{
    public class LeaseDetailDto
    {
        public string ContractName { get; set; }
        public LeaseContractStatus Status { get; set; }
        public string TenantName { get; set; }
        public DateTime ContractDate { get; set; }
        public string BankAccountName { get; set; }
        public string IBAN { get; set; }
        public decimal Fee { get; set; }
        public int PaymentDay { get; set; }
        public string PaymentUrl { get; set; }
        public CommissionPayerType CommissionPayer { get; set; }
        public ObservableRangeCollection<ImageDto> Images { get; set; }
        public string OwnerExternalId { get; set; }
        public string TenantExternalId { get; set; }
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Payment is offered only when the contract is Approved and PaymentUrl is not null, empty
        /// or blank. This flag switches StatusText and StatusIcon to their pay variants.
        /// </summary>
        [JsonIgnore]
        private bool CanPay => Status == LeaseContractStatus.Approved && !string.IsNullOrWhiteSpace(PaymentUrl);

        /// <summary>
        /// A null collection and an empty one both count as having no images.
        /// </summary>
        [JsonIgnore]
        public bool HasImages => Images != null && Images.Any();

        [JsonIgnore]
        public bool CanCancel => Status != LeaseContractStatus.Rejected;

        [JsonIgnore]
        public bool CanEdit => Status != LeaseContractStatus.Approved && Status != LeaseContractStatus.Rejected;

        /// <summary>
        /// CanEdit is never true for Rejected, so this is false only for Rejected and true for
        /// every other status.
        /// </summary>
        [JsonIgnore]
        public bool ShowEditLayout => CanEdit || CanCancel;

        [JsonIgnore]
        public Color StatusColor => Status.ToBoxColor();

        [JsonIgnore]
        public string StatusText => Status.ToText(CanPay);

        [JsonIgnore]
        public string StatusIcon => Status.ToIcon(CanPay);

        [JsonIgnore]
        public string CommissionPayerText
        {
            get
            {
                // Any value other than Owner, including an unlisted one, is shown as Tenant.
                switch (CommissionPayer)
                {
                    case CommissionPayerType.Tenant:
                        return Globalization.AppResources.Tenant;
                    case CommissionPayerType.Owner:
                        return Globalization.AppResources.HomeOwner;
                    default:
                        return Globalization.AppResources.Tenant;
                }
            }
        }

        public LeaseCreateDto ToCreate()
        {
            // Each nested { Value = ... } initializer sets Value on an object the new
            // LeaseCreateDto already holds; it does not create that object, so those members must
            // be non-null right after construction. Images is assigned by reference, so both DTOs
            // share one collection. InternalCommissionPayer gets the enum's integer plus one, so a
            // payer whose value is 0 is written as 1.
            var dto = new LeaseCreateDto
            {
                Title = ContractName,
                ExternalOwnerId = OwnerExternalId,
                ExternalTenantId = TenantExternalId,
                ContractDate = ContractDate,
                StartDate = StartDate,
                PaymentDay = PaymentDay,
                BankAccountName = BankAccountName,
                IBAN = IBAN,
                Fee = Fee,
                CommissionPayer = CommissionPayer,
                Images = Images,
                InternalContractName = { Value = ContractName },
                InternalOwnerId = { Value = OwnerExternalId },
                InternalTenantId = { Value = TenantExternalId },
                InternalContractDate = { Value = ContractDate },
                InternalContractStartDate = { Value = StartDate },
                InternalPaymentDay = { Value = PaymentDay },
                InternalBankAccountName = { Value = BankAccountName },
                InternalIBAN = { Value = IBAN },
                InternalFee = { Value = Fee },
                InternalCommissionPayer = { Value = ((int) CommissionPayer) + 1}
            };

            return dto;
        }
    }

    public class LeasePaymentDto
    {
        public string ExternalId { get; set; }
        public string ProfileName { get; set; }
        public DateTime PaymentDate { get; set; }
        public decimal Amount { get; set; }
        public  string Currency { get; set; }
        public AttachmentDto Attachment { get; set; }
    }

    public class LeasePaymentMailDto
    {
        public string Email { get; set; }
    }
}
