using System.Threading.Tasks;

namespace Ixrolia.Core.Interfaces
{
    /// <summary>
    /// A view model that loads its list a page at a time.
    /// </summary>
    public interface IPaginationViewModel
    {
        Task LoadMore();

        void InitPagination();

        void ResetPagination();
    }
}
