/*
 * Id and text pair for a shipment company.
 */
namespace Ixrolia.Modules.Shipment
{
    public class ShipmentCompanyDto
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
