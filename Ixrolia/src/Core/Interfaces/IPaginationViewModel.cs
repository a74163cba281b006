using System.Threading.Tasks;

namespace Ixrolia.Core.Interfaces
{
    /// <summary>
    /// A view model whose list loads page by page (BaseViewModel's MoreCommand runs LoadMore).
    /// </summary>
    public interface IPaginationViewModel
    {
        Task LoadMore();
        void InitPagination();
        void ResetPagination();
    }
}
