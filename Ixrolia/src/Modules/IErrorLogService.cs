/*
 * Contract that sends one ErrorLogDto and returns an untyped ServiceResult.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.ErrorLog;
using System.Threading.Tasks;

namespace Ixrolia.Modules
{
    public interface IErrorLogService
    {
        Task<ServiceResult<object>> Log(ErrorLogDto dto);
    }
}
