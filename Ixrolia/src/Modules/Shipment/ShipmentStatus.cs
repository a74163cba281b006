/*
 * Numbered states for a shipment, starting at one, so zero matches no member.
 */
namespace Ixrolia.Modules.Shipment
{
    public enum ShipmentStatus
    {
        Pending = 1,
        Sent = 2,
        DeliveryWaiting = 3,
        Delivered = 4
    }
}
