/*
 * Declares asynchronous shipment operations: paged lists of incoming and outgoing shipments,
 * detail lookups by external id, and the type and company lists. Create, update and delete exist
 * for outgoing shipments only.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Shipment
{
    public interface IShipmentService
    {
        /// <summary>
        /// take sets the page size, and skip defaults to 0, which is the first page.
        /// </summary>
        Task<ServiceResult<List<ShipmentDto>>> GetIncomingShipments(int take, int skip = 0);
        Task<ServiceResult<List<ShipmentDto>>> GetOutgoingShipments(int take, int skip = 0);
        Task<ServiceResult<OutgoingShipmentDetailDto>> GetOutgoingShipment(string externalId);
        Task<ServiceResult<IncomingShipmentDetailDto>> GetIncomingShipment(string externalId);
        Task<ServiceResult<List<KeyValueDto>>> GetShipmentTypes();
        Task<ServiceResult<List<ShipmentCompanyDto>>> GetShipmentCompanies();
        Task<ServiceResult<string>> CreateOutgoingShipment(OutgoingShipmentCreateDto shipment);
        Task<ServiceResult<string>> UpdateOutgoingShipment(OutgoingShipmentUpdateDto shipment);
        Task<ServiceResult<string>> DeleteOutgoingShipment(string shipmentId);
    }
}
