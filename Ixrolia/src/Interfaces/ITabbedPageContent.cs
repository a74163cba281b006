/*
 * Contract for tabbed page content, reduced to a single parameterless Init method.
 */
namespace Ixrolia.Interfaces
{
    internal interface ITabbedPageContent
    {
        void Init();
    }
}
