/*
 * Marks an item as chosen or not, readable and settable.
 */
namespace Ixrolia.Core.Interfaces
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
