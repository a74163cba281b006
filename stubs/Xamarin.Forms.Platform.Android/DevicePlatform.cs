// Stands in for the page lifecycle that Android's Xamarin.Forms platform (renderers, fragments) drives: Appearing/Disappearing and the shown page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public static class DevicePlatform
    {
        static readonly HashSet<Page> watched = new HashSet<Page>();
        static readonly List<Uri> openedUris = new List<Uri>();
        static Xamarin.Forms.Application application;
        static List<Page> visible = new List<Page>();

        /// <summary>Raised on the UI loop each time the innermost visible page changes.</summary>
        public static event EventHandler<Page> PageShown;

        /// <summary>The innermost visible page: the top modal, else MainPage; inside a NavigationPage or TabbedPage, its CurrentPage.</summary>
        public static Page CurrentPage { get; private set; }

        /// <summary>Every uri the app asked the device to open (Device.OpenUri).</summary>
        public static IReadOnlyList<Uri> OpenedUris
        {
            get
            {
                lock (openedUris)
                {
                    return openedUris.ToArray();
                }
            }
        }

        internal static void RecordOpenedUri(Uri uri)
        {
            lock (openedUris)
            {
                openedUris.Add(uri);
            }
        }

        /// <summary>Follows the app's pages from now on; the first page appears once the activity is through OnCreate/OnStart/OnResume.</summary>
        internal static void Attach(Xamarin.Forms.Application app)
        {
            if (application == app)
            {
                return;
            }
            if (application != null)
            {
                application.PropertyChanged -= OnApplicationPropertyChanged;
                application.ModalPushed -= OnModalChanged;
                application.ModalPopped -= OnModalChanged;
            }
            application = app;
            app.PropertyChanged += OnApplicationPropertyChanged;
            app.ModalPushed += OnModalChanged;
            app.ModalPopped += OnModalChanged;
            new Handler(Looper.MainLooper).Post(Update);
        }

        static void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage))
            {
                // A new main page has no modals, as on Android, where it gets a new navigation model.
                ((List<Page>)application.NavigationProxy.ModalStack).Clear();
                Changed();
            }
        }

        static void OnModalChanged(object sender, EventArgs e) => Changed();

        static void Changed()
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                Update();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(Update);
            }
        }

        /// <summary>Works out the visible chain of pages again; pages that left it disappear, pages that joined it appear.</summary>
        static void Update()
        {
            var modals = application.NavigationProxy.ModalStack;
            var chain = new List<Page>();
            for (var page = modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
            {
                chain.Add(page);
                Watch(page);
            }
            var old = visible;
            visible = chain;
            foreach (var page in old.AsEnumerable().Reverse().Where(p => !chain.Contains(p)))
            {
                page.SendDisappearing();
            }
            foreach (var page in chain.Where(p => !old.Contains(p)))
            {
                page.SendAppearing();
            }
            var shown = chain.LastOrDefault();
            if (shown != CurrentPage)
            {
                CurrentPage = shown;
                if (shown != null)
                {
                    PageShown?.Invoke(null, shown);
                }
            }
        }

        static void Watch(Page page)
        {
            if (!watched.Add(page))
            {
                return;
            }
            if (page is NavigationPage navigation)
            {
                navigation.Pushed += (s, e) => Changed();
                navigation.Popped += (s, e) => Changed();
                navigation.PoppedToRoot += (s, e) => Changed();
            }
            else if (page is TabbedPage tabs)
            {
                tabs.CurrentPageChanged += (s, e) => Changed();
            }
        }
    }
}
