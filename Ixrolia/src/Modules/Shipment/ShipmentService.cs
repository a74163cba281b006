/*
 * Wraps the shipment REST calls. Each method builds a new ApiCallerBuilder for one relative route,
 * adds fallback and retry policies, issues a GET, POST, PUT or DELETE and returns the
 * ServiceResult as it comes. Every call is wrapped in Task.Run, so the builder work starts on a
 * thread-pool thread. The incoming and outgoing lists take take and skip query parameters, while a
 * single shipment is addressed by putting its external id into the path.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;

namespace Ixrolia.Modules.Shipment
{
    public class ShipmentService : BaseService, IShipmentService
    {
        /// <summary>
        /// Overrides the BaseService member; every route below is relative to this path.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// skip defaults to 0, so a caller that passes only take gets the first page. Both numbers
        /// go as strings, e.g. take 20 and skip 0 become "20" and "0".
        /// </summary>
        public Task<ServiceResult<List<ShipmentDto>>> GetIncomingShipments(int take, int skip = 0)
        {
            return Task.Run(() => new ApiCallerBuilder<List<ShipmentDto>>("packages/incoming", new ApiRequestHelper<List<ShipmentDto>>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync(new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));
        }

        public Task<ServiceResult<List<ShipmentDto>>> GetOutgoingShipments(int take, int skip = 0)
        {
            return Task.Run(() => new ApiCallerBuilder<List<ShipmentDto>>("packages/outgoing", new ApiRequestHelper<List<ShipmentDto>>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync(new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));
        }

        /// <summary>
        /// externalId is interpolated into the path as-is; a null value interpolates as empty,
        /// giving "packages/outgoing/".
        /// </summary>
        public Task<ServiceResult<OutgoingShipmentDetailDto>> GetOutgoingShipment(string externalId)
        {
            return Task.Run(() => new ApiCallerBuilder<OutgoingShipmentDetailDto>($"packages/outgoing/{externalId}", new ApiRequestHelper<OutgoingShipmentDetailDto>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync());
        }

        public Task<ServiceResult<IncomingShipmentDetailDto>> GetIncomingShipment(string externalId)
        {
            return Task.Run(() => new ApiCallerBuilder<IncomingShipmentDetailDto>($"packages/incoming/{externalId}", new ApiRequestHelper<IncomingShipmentDetailDto>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync());
        }

        public Task<ServiceResult<List<KeyValueDto>>> GetShipmentTypes()
        {
            return Task.Run(() => new ApiCallerBuilder<List<KeyValueDto>>("packages/types", new ApiRequestHelper<List<KeyValueDto>>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync());
        }

        public Task<ServiceResult<List<ShipmentCompanyDto>>> GetShipmentCompanies()
        {
            return Task.Run(() => new ApiCallerBuilder<List<ShipmentCompanyDto>>("packages/companies", new ApiRequestHelper<List<ShipmentCompanyDto>>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .GetAsync());
        }

        /// <summary>
        /// Posts the DTO to the same route the outgoing list is read from; the server's reply comes
        /// back as a string.
        /// </summary>
        public Task<ServiceResult<string>> CreateOutgoingShipment(OutgoingShipmentCreateDto shipment)
        {
            return Task.Run(() => new ApiCallerBuilder<string>("packages/outgoing", new ApiRequestHelper<string>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .PostAsync(shipment));
        }

        /// <summary>
        /// The route takes its id from the DTO's ExternalId, so that property must be set before
        /// calling.
        /// </summary>
        public Task<ServiceResult<string>> UpdateOutgoingShipment(OutgoingShipmentUpdateDto shipment)
        {
            return Task.Run(() => new ApiCallerBuilder<string>($"packages/outgoing/{shipment.ExternalId}", new ApiRequestHelper<string>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .PutAsync(shipment));
        }

        /// <summary>
        /// Unlike update, takes the id directly. Only outgoing shipments have create, update and
        /// delete here.
        /// </summary>
        public Task<ServiceResult<string>> DeleteOutgoingShipment(string shipmentId)
        {
            return Task.Run(() => new ApiCallerBuilder<string>($"packages/outgoing/{shipmentId}", new ApiRequestHelper<string>())
                .UseFallBackPolicy()
                .UseRetryPolicy()
                .DeleteAsync());
        }
    }
}
