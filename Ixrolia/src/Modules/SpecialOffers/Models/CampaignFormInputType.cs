/*
 * Numbers campaign form input kinds explicitly from 1 to 13, so zero, the default value, names no
 * field.
 */
namespace Ixrolia.Modules.SpecialOffers.Models
{
    public enum CampaignFormInputType
    {
        NameSurname = 1,
        SiteName = 2,
        ApartmentNo = 3,
        Email = 4,
        Phone = 5,
        TcNo = 6,
        City = 7,
        District = 8,
        Address = 9,
        VehiclePlate = 10,
        VehicleBrand = 11,
        VehicleModel = 12,
        VehicleYear = 13
    }
}
