using Ixrolia.Core.Service;

namespace Ixrolia.Helper
{
    /// <summary>
    /// Request helper of the account API.
    /// </summary>
    public class AccountRequestHelper<TReturnType> : ApiRequestHelper<TReturnType>
    {
        public AccountRequestHelper()
        {
            ApiType = ApiType.Account;
        }
    }
}
