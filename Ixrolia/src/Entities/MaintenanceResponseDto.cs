/*
 * Holds a single ApplicationType value and no other fields or logic.
 */
namespace Ixrolia.Entities
{
    public class MaintenanceResponseDto
    {
        public ApplicationType ApplicationType { get; set; }
    }
}
