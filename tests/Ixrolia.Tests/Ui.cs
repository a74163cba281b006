using System.Collections.Generic;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Login;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Tests
{
    /// <summary>
    /// What a person does and reads on the app's pages; call these on the UI thread.
    /// </summary>
    public static class Ui
    {
        public static IEnumerable<T> FindAll<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T match)
                    yield return match;

                foreach (var inner in FindAll<T>(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// The toast the page shows now, or null.
        /// </summary>
        public static string Toast(Page page)
            => FindAll<ToastInnerContent>(page).Select(x => (x.Content as Frame)?.Content as Label).FirstOrDefault(x => x != null)?.Text;

        /// <summary>
        /// Ends the session and starts the app anew, as after signing out.
        /// </summary>
        public static void SignOut(AppFixture app)
        {
            app.Restart(() =>
            {
                LoginProvider.Logout(true).Wait();
                NavigationManager.SetToMainPage(new AppStartupPage());
            });
            app.WaitForPage<LoginPage>();
        }

        public static void SignIn(AppFixture app, string credential, string password, bool signOut = true)
        {
            if (signOut)
                SignOut(app);
            app.Device.Run(() =>
            {
                var page = (LoginPage)app.Device.CurrentPage;
                page.FindByName<Entry>("credentialEntry").Text = credential;
                page.FindByName<Entry>("passwordEntry").Text = password;
                page.FindByName<Button>("loginButton").SendClicked();
            });
        }
    }
}
