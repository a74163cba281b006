using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;

namespace Ixrolia.Helper
{
    /// <summary>
    /// The session on this device: the tokens, the signed-in user and the current site. Kept in
    /// the cache (tokens in its secure store) and mirrored in memory, so the getters are
    /// synchronous; the mirror is read from the cache on first use.
    /// </summary>
    public static class LoginProvider
    {
        private static readonly object Gate = new object();
        private static bool _isLoaded;
        private static AuthenticationResponseDto _token;
        private static User _user;
        private static SiteItem _currentSite;

        private static void EnsureLoaded()
        {
            lock (Gate)
            {
                if (_isLoaded)
                    return;

                _token = CacheHelper.Get<AuthenticationResponseDto>(CacheKeys.AuthenticationToken, null, secure: true);
                _user = CacheHelper.Get<User>(CacheKeys.CurrentUser, null);
                _currentSite = CacheHelper.Get<SiteItem>(CacheKeys.CurrentSite, null);
                _isLoaded = true;
            }
        }

        public static bool IsLoggedIn() => !string.IsNullOrEmpty(GetAccessToken());

        public static string GetAccessToken()
        {
            EnsureLoaded();
            return _token?.AccessToken;
        }

        public static string GetRefreshToken()
        {
            EnsureLoaded();
            return _token?.RefreshToken;
        }

        public static string GetTokenType()
        {
            EnsureLoaded();
            return string.IsNullOrEmpty(_token?.TokenType) ? "Bearer" : _token.TokenType;
        }

        public static async Task SetToken(AuthenticationResponseDto token)
        {
            EnsureLoaded();
            _token = token;
            await CacheHelper.SetAsync(CacheKeys.AuthenticationToken, token, secure: true);
        }

        /// <summary>
        /// Spoils the access token, so the next call is refused and the token is refreshed.
        /// </summary>
        public static void ExpireAuthorizationToken()
        {
            EnsureLoaded();
            if (_token == null)
                return;

            _token.AccessToken = "expired-" + _token.AccessToken;
            SetToken(_token).Wait();
        }

        /// <summary>
        /// Spoils both tokens, so the session can't be refreshed and the user must sign in again.
        /// </summary>
        public static void ExpireAuthorizationTokenAndRefreshToken()
        {
            EnsureLoaded();
            if (_token == null)
                return;

            _token.RefreshToken = "expired-" + _token.RefreshToken;
            ExpireAuthorizationToken();
        }

        public static User GetUser()
        {
            EnsureLoaded();
            return _user;
        }

        /// <summary>
        /// The signed-in user; fetched from the account API when it isn't known yet.
        /// </summary>
        public static async Task<User> GetUserAsync()
        {
            if (GetUser() is User user || !IsLoggedIn())
                return GetUser();

            var result = await Task.Run(() => new ApiCallerBuilder<User>("me", new AccountRequestHelper<User>())
                                                    .UseFallBackPolicy()
                                                    .UseRetryPolicy()
                                                    .GetAsync());
            if (result.Success)
                await SetUser(result.Data);

            return result.Data;
        }

        public static async Task SetUser(User user)
        {
            EnsureLoaded();
            _user = user;
            await CacheHelper.SetAsync(CacheKeys.CurrentUser, user);
        }

        public static SiteItem GetCurrentSite()
        {
            EnsureLoaded();
            return _currentSite;
        }

        public static int GetCurrentSiteId() => GetCurrentSite()?.SiteId ?? 0;

        public static int GetCurrentProfileId() => GetCurrentSite()?.ProfileId ?? 0;

        public static async Task SetCurrentSite(SiteItem site)
        {
            EnsureLoaded();
            _currentSite = site;
            await CacheHelper.SetAsync(CacheKeys.CurrentSite, site);
        }

        /// <summary>
        /// Ends the session: the tokens, the user and the current site are forgotten; with
        /// clearCache the cached site list goes too.
        /// </summary>
        public static async Task Logout(bool clearCache)
        {
            EnsureLoaded();
            _token = null;
            _user = null;
            _currentSite = null;
            await CacheHelper.RemoveAsync<AuthenticationResponseDto>(CacheKeys.AuthenticationToken, secure: true);
            await CacheHelper.RemoveAsync<User>(CacheKeys.CurrentUser);
            await CacheHelper.RemoveAsync<SiteItem>(CacheKeys.CurrentSite);

            if (clearCache)
                await CacheHelper.RemoveAsync<object>(CacheKeys.SiteList);
        }
    }
}
