/*
 * Contract for lease handling. Contracts are listed, read, created, updated and deleted by
 * externalId. A separate group checks the lease agreement status, fetches the agreement text as a
 * string and confirms it, and a payment group lists payments and mails one of them.
 */
using Ixrolia.Core.Service;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Lease
{
    public interface ILeaseService
    {
        Task<ServiceResult<List<LeaseContractDto>>> GetContracts();

        Task<ServiceResult<LeaseAgreementStatusDto>> GetLeaseAgreementStatus();

        Task<ServiceResult<string>> GetLeaseAgreement();

        Task<ServiceResult<object>> ConfirmLeaseAgreement();

        Task<ServiceResult<LeaseDetailDto>> GetContractDetail(string externalId);

        Task<ServiceResult<List<LeasePaymentDto>>> GetLeasePayments();

        Task<ServiceResult<object>> SendLeasePaymentMail(string emailAddress, string paymentExternalId);

        Task<ServiceResult<List<ApartmentDto>>> GetApartments();

        Task<ServiceResult<object>> SaveContract(LeaseCreateDto model);

        /// <summary>
        /// Update reuses the LeaseCreateDto shape from SaveContract and adds the externalId of the
        /// contract being changed.
        /// </summary>
        Task<ServiceResult<object>> UpdateContract(LeaseCreateDto model, string externalId);

        Task<ServiceResult<object>> DeleteContract(string externalId);
    }
}
