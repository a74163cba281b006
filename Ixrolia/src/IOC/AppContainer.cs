using Autofac;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Helper;

namespace Ixrolia.IOC
{
    /// <summary>
    /// The app's Autofac container: services, managers and every view model a page resolves.
    /// </summary>
    public static class AppContainer
    {
        public static IContainer Instance { get; private set; }

        public static void Build()
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<LocalizationResourceManager>().As<ILocalizationResourceManager>().SingleInstance();
            builder.RegisterType<PolicyManager>().As<IPolicyManager>().SingleInstance();
            builder.RegisterType<CameraManager>().As<ICameraManager>();
            builder.RegisterType<Utility.DeepLinkNavigationManager>().As<Utility.IDeepLinkNavigationManager>();

            // Services: each as the interfaces it implements.
            builder.RegisterAssemblyTypes(typeof(AppContainer).Assembly)
                .Where(t => t.Name.EndsWith("Service") && !t.IsAbstract)
                .AsImplementedInterfaces();

            // View models: a new one for each page.
            builder.RegisterAssemblyTypes(typeof(AppContainer).Assembly)
                .Where(t => typeof(IViewModel).IsAssignableFrom(t) && !t.IsAbstract);

            Instance = builder.Build();
        }
    }
}
