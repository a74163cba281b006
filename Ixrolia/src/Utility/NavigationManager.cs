/*
 * Routes page changes in a Xamarin.Forms app that nests navigation pages inside tabbed pages and
 * modal pages. Each lookup finds the active container the same way: the topmost modal page if the
 * modal stack is not empty, otherwise the application's main page, and for a tabbed page the
 * navigation page in its selected tab. Most methods queue the actual push, pop or tab change with
 * Device.BeginInvokeOnMainThread, so the change takes effect after the method returns. The shared
 * NavigationCompleted flag makes a guarded method return without doing anything while another
 * guarded call is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.CustomControls;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Onboarding;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.Unavailable;
using Xamarin.Forms;

namespace Ixrolia.Utility
{
    public static class NavigationManager
    {
        /// <summary>
        /// NavigateTo, NavigateToTabItem, NavigateToTabIndex, PushModalToRoot, PopModal and GoBack
        /// share this guard: each returns at once when it is false, sets it to false, and sets it
        /// back to true once its work is queued. SetToMainPage and NavigateToMyBoard do not check
        /// it themselves.
        /// </summary>
        private static bool NavigationCompleted { get; set; } = true;

        /// <summary>
        /// Returns the page the user sees, or null when there is no main page. A tabbed page gives
        /// the top page of its selected tab's navigation page, and a navigation page gives its own
        /// top page. Any other shape falls back to the main page, including a modal that is
        /// neither; in that case the modal itself is not returned.
        /// </summary>
        public static Page GetCurrentPage()
        {
            if (Application.Current?.MainPage == null) return null;

            Page currentPage;

            if (Application.Current.MainPage.Navigation.ModalStack.Any())
            {
                currentPage = Application.Current.MainPage.Navigation.ModalStack.Last() switch
                {
                    CustomTabbedPage tabbedPage => tabbedPage.CurrentPage switch
                    {
                        CustomNavigationPage navPage => navPage.CurrentPage,
                        _ => Application.Current.MainPage
                    },
                    CustomNavigationPage rootNavPage => rootNavPage.CurrentPage,
                    _ => Application.Current.MainPage
                };
            }
            else
            {
                currentPage = Application.Current.MainPage switch
                {
                    CustomTabbedPage tabbedPage => tabbedPage.CurrentPage switch
                    {
                        CustomNavigationPage navPage => navPage.CurrentPage,
                        _ => Application.Current.MainPage
                    },
                    CustomNavigationPage rootNavPage => rootNavPage.CurrentPage,
                    _ => Application.Current.MainPage
                };
            }
            return currentPage;
        }

        /// <summary>
        /// Finds the visible page the same way as GetCurrentPage but returns its Id as a string.
        /// When the topmost modal has no known shape, the modal's own Id is used, not the main
        /// page's. With no main page every branch misses, so the result is null.
        /// </summary>
        public static string GetCurrentPageId()
        {
            string pageId = Application.Current.MainPage switch
            {
                _ when Application.Current.MainPage != null && Application.Current.MainPage.Navigation
                    .ModalStack.Any() => Application.Current.MainPage.Navigation.ModalStack.Last() switch
                    {
                        CustomTabbedPage tabbedPage => tabbedPage.CurrentPage switch
                        {
                            CustomNavigationPage navPage => navPage.CurrentPage.Id.ToString(),
                            _ => Application.Current.MainPage.Navigation.ModalStack.Last()?.Id.ToString()
                        },
                        CustomNavigationPage rootNavPage => rootNavPage?.CurrentPage.Id.ToString(),
                        _ => Application.Current.MainPage.Navigation.ModalStack.Last()?.Id.ToString()
                    },
                CustomTabbedPage tabbedPage => tabbedPage.CurrentPage switch
                {
                    CustomNavigationPage navPage => navPage.CurrentPage.Id.ToString(),
                    _ => Application.Current.MainPage?.Id.ToString()
                },
                CustomNavigationPage rootNavPage => rootNavPage?.CurrentPage.Id.ToString(),
                _ => Application.Current.MainPage?.Id.ToString()
            };
            return pageId;
        }

        /// <summary>
        /// Pushes targetPage onto the active navigation page. It does nothing when no navigation
        /// page is found or another guarded navigation is running. The pop to root, the push and
        /// the insertion are queued in that order. InsertPageBefore puts beforePage directly under
        /// targetPage, so going back from targetPage lands on beforePage. For example, once the
        /// queued steps of NavigateTo(detail, true, list) have run, the stack is root, list,
        /// detail.
        /// </summary>
        public static async Task NavigateTo(Page targetPage, bool popToRoot = false, Page beforePage = null)
        {
            if (!NavigationCompleted) return;
            NavigationCompleted = false;
            try
            {
                NavigationPage currentNavigationPage = null;

                if (Application.Current.MainPage.Navigation.ModalStack.Any())
                {
                    currentNavigationPage = Application.Current.MainPage.Navigation.ModalStack.Last() switch
                    {
                        CustomTabbedPage tabbedPage when tabbedPage.CurrentPage is CustomNavigationPage navPage => navPage,
                        CustomNavigationPage rootNavPage => rootNavPage,
                        _ => null
                    };
                }
                
                // Falls back to the main page when there is no modal, or when the topmost modal
                // holds no usable navigation page.
                currentNavigationPage ??= Application.Current.MainPage switch
                {
                    CustomTabbedPage tabbedPage when tabbedPage.CurrentPage is CustomNavigationPage navPage => navPage,
                    CustomNavigationPage rootNavPage => rootNavPage,
                    _ => null
                };

                if (currentNavigationPage != null)
                {
                    if(popToRoot) Device.BeginInvokeOnMainThread(async () => await currentNavigationPage.Navigation.PopToRootAsync());
                    Device.BeginInvokeOnMainThread(async () => await currentNavigationPage.Navigation.PushAsync(targetPage));
                    if (beforePage != null) Device.BeginInvokeOnMainThread(() => currentNavigationPage.Navigation.InsertPageBefore(beforePage, targetPage));
                }
                NavigationCompleted = true;
            }
            catch (Exception)
            {
                // Resets the guard on failure as well; otherwise every later guarded call would
                // return at once.
                NavigationCompleted = true;
            }
        }

        /// <summary>
        /// Selects the tab whose navigation stack starts with a page of exactly targetPageType. It
        /// looks only at the main page, never at modals, and only at children whose type is exactly
        /// CustomNavigationPage, so subclasses are skipped. If no tab matches, the selected tab
        /// stays as it was.
        /// </summary>
        public static void NavigateToTabItem(Type targetPageType)
        {
            if (!NavigationCompleted) return;
            NavigationCompleted = false;
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Application.Current.MainPage is not CustomTabbedPage tabbedPage) return;
                var tabPage = tabbedPage.Children.Where(c => c.GetType() == typeof(CustomNavigationPage))
                    .Cast<CustomNavigationPage>().FirstOrDefault(c => c.CurrentPage.Navigation.NavigationStack.First().GetType() == targetPageType);

                if (tabPage != null)
                {
                    tabbedPage.CurrentPage = tabPage;
                }
            });

            NavigationCompleted = true;
        }

        /// <summary>
        /// Selects tab number index in the topmost modal tabbed page, or else in the main page if
        /// that is a tabbed page. Indexes outside 0 to Children.Count - 1 are ignored: with three
        /// tabs, 2 selects the last tab and 3 does nothing.
        /// </summary>
        public static void NavigateToTabIndex(int index)
        {
            if (!NavigationCompleted) return;
            NavigationCompleted = false;
            CustomTabbedPage tabPage = null;
            if(Application.Current.MainPage.Navigation.ModalStack.Any())
                tabPage = Application.Current.MainPage.Navigation.ModalStack.Last() as CustomTabbedPage;
            tabPage ??= Application.Current.MainPage as CustomTabbedPage;

            if (tabPage != null && index >= 0 && tabPage.Children.Count > index)
                Device.BeginInvokeOnMainThread(() => tabPage.CurrentPage = tabPage.Children[index]);
            NavigationCompleted = true;
        }

        /// <summary>
        /// Queues a modal push on the main page's navigation, which places targetPage above every
        /// modal already open.
        /// </summary>
        public static void PushModalToRoot(Page targetPage)
        {
            if (!NavigationCompleted) return;
            NavigationCompleted = false;
            Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.Navigation.PushModalAsync(targetPage));
            NavigationCompleted = true;
        }

        /// <summary>
        /// Replaces the application's root page on the main thread. While the service-unavailable
        /// page is shown, only an AppStartupPage may replace it. Otherwise the swap happens when
        /// there is no main page, when the types differ, or when the main page is a navigation page
        /// whose top page differs in type from targetPage. For example, a main page of type A and a
        /// target of type A leave the main page in place, while a target of type B replaces it.
        /// </summary>
        public static void SetToMainPage(Page targetPage)
        {
            // Checked when the swap runs, against the page shown then, so a swap queued before
            // this one counts (a page that decides where to go before it is shown).
            Device.BeginInvokeOnMainThread(() =>
            {
                if (IsServiceUnavailable() && targetPage?.GetType() != typeof(AppStartupPage)) return;
                if (Application.Current.MainPage == null
                    || Application.Current.MainPage is CustomNavigationPage navigationPage && navigationPage.CurrentPage.GetType() != targetPage.GetType()
                    || Application.Current.MainPage.GetType() != targetPage.GetType())
                {
                    Application.Current.MainPage = targetPage;
                }
            });
        }
        
        /// <summary>
        /// Queues a pop of the topmost modal from the main page's navigation, but only when at
        /// least one modal is open. An ArgumentOutOfRangeException raised by the pop is swallowed,
        /// so the queued work ends quietly.
        /// </summary>
        public static void PopModal()
        {
            if (!NavigationCompleted) return;
            NavigationCompleted = false;
            var currentNavigation = Application.Current.MainPage.Navigation;
            if (currentNavigation.ModalStack.Count > 0)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await currentNavigation.PopModalAsync();
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                });
            }
            NavigationCompleted = true;
        }
        
        /// <summary>
        /// True only when the main page's type is exactly ServiceUnavailablePage; a subclass gives
        /// false.
        /// </summary>
        public static bool IsServiceUnavailable()
        {
            return Application.Current.MainPage?.GetType() == typeof(ServiceUnavailablePage);
        }
        
        /// <summary>
        /// Pops one page from the active navigation page. Unlike NavigateTo there is no fallback:
        /// if a modal is open but holds no navigation page, nothing happens even when the main page
        /// has one. A stack holding only its root page is left alone.
        /// </summary>
        public static void GoBack() // / 뒤로가기
        {
            if (!NavigationCompleted) return;
            NavigationCompleted = false;
            NavigationPage currentNavigationPage;

            if (Application.Current.MainPage.Navigation.ModalStack.Any())
            {
                currentNavigationPage = Application.Current.MainPage.Navigation.ModalStack.Last() switch
                {
                    CustomTabbedPage tabbedPage => tabbedPage.CurrentPage switch
                    {
                        CustomNavigationPage navPage => navPage,
                        _ => null
                    },
                    CustomNavigationPage rootNavPage => rootNavPage,
                    _ => null
                };
            }
            else
            {
                currentNavigationPage = Application.Current.MainPage switch
                {
                    CustomTabbedPage tabbedPage => tabbedPage.CurrentPage switch
                    {
                        CustomNavigationPage navPage => navPage,
                        _ => null
                    },
                    CustomNavigationPage rootNavPage => rootNavPage,
                    _ => null
                };
            }
            if (currentNavigationPage != null && currentNavigationPage.Navigation.NavigationStack.Count > 1) 
                Device.BeginInvokeOnMainThread(async () => await currentNavigationPage.Navigation.PopAsync());
            NavigationCompleted = true;
        }

        /// <summary>
        /// Opens tab 1 of the site board and passes selectedTabIndex along with the MyBoardRefresh
        /// event. When the cached onboarding flag is false, only the onboarding flow is pushed as a
        /// modal and the method returns. Otherwise it makes sure a SiteBoardTabbedPage is the
        /// topmost modal, then switches tabs and raises refresh events.
        /// </summary>
        public static async Task NavigateToMyBoard(int selectedTabIndex = 0)
        {
            // The board's onboarding comes once, before the board; its last page opens the board.
            if (!await CacheHelper.GetAsync<bool>(CacheKeys.IsOnboardingShowed))
            {
                PushModalToRoot(new CustomNavigationPage(new SiteBoardOnboardingPage()));
                return;
            }

            // Set when this call builds the board, so that the SiteBoardRefresh event is skipped
            // for a board that has just been created.
            var isFirstInit = false;

            // A new board is pushed unless the topmost modal is already a tabbed page whose
            // selected tab is a navigation page.
            if (!Application.Current.MainPage.Navigation.ModalStack.Any()
                || Application.Current.MainPage.Navigation.ModalStack.Last() is not CustomTabbedPage { CurrentPage: CustomNavigationPage })
            {
                isFirstInit = true;
                PushModalToRoot(new SiteBoardTabbedPage(0));
                // Gives the queued modal push time to run before the modal stack is read below.
                await Task.Delay(250);
                // This pops the selected tab of the main page itself to its root, not a tab of the
                // modal just pushed.
                if (Application.Current.MainPage is CustomTabbedPage { CurrentPage: CustomNavigationPage mainNavigationPage })
                {
                    Device.BeginInvokeOnMainThread(async () => await mainNavigationPage.Navigation.PopToRootAsync());
                }
            }

            CustomTabbedPage tabbedPage = null;
            CustomNavigationPage currentNavigationPage = null;
            
            if (Application.Current.MainPage.Navigation.ModalStack.Any()) 
            {
                // Picks up the tabbed page that was just pushed or was already open.
                // currentNavigationPage is the tab selected at this point, before any tab switch
                // below.
                if (Application.Current.MainPage.Navigation.ModalStack.Last() is CustomTabbedPage { CurrentPage: CustomNavigationPage navigationPage } rootPage)
                {
                    tabbedPage = rootPage;
                    currentNavigationPage = navigationPage;
                }
            }

            if (tabbedPage != null)
            {
                // Branches on the tabbed page's TabIndex property. A value of 1 only sends the
                // refresh and pops that tab to its root.
                if (tabbedPage.TabIndex == 1)
                {
                    Event.Send(EventType.MyBoardRefresh, selectedTabIndex);
                    Device.BeginInvokeOnMainThread(async () => await currentNavigationPage.Navigation.PopToRootAsync());
                }
                else
                {
                    // NavigateToTabIndex returns without switching if another guarded navigation
                    // holds the flag. The 250 ms wait lets the queued tab change run before the
                    // pop and the events.
                    NavigateToTabIndex(1);
                    await Task.Delay(250);
                    // Pops the navigation page captured before the switch, then raises the
                    // dashboard, site board and my board refresh events in that order.
                    Device.BeginInvokeOnMainThread(async () => await currentNavigationPage.PopToRootAsync());
                    Event.Send(EventType.DashboardRefreshSiteBoard);
                    if (!isFirstInit) Event.Send(EventType.SiteBoardRefresh);
                    Event.Send(EventType.MyBoardRefresh, selectedTabIndex);
                }
            }
        }
    }
    
    /// <summary>
    /// Pairs a page name with an untyped list of parameters for that page, and holds data only.
    /// </summary>
    public class NavigationObject
    {
        public string PageName { get; set; }
        public List<object> PageParameters { get; set; }
    }
}
