/*
 * Plain data holder for an apartment's external id, name and profile type.
 */
namespace Ixrolia.Modules.Lease
{
    public class ApartmentDto
    {
        public string ExternalId { get; set; }        
        public string Name { get; set; }        
        public ApartmentProfileType ProfileType { get; set; }
    }
}
