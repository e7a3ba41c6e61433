/*
 * Builds the mock-mode Autofac container and resolves services from it. Start must run before
 * Resolve, because the container field stays null until then. Each type is registered as a single
 * instance shared by every interface listed with it, so pages that ask for ICartDataService and
 * IGPSCartDataService get the same cart.
 */
using Autofac;
using GarleRo.DataService;

namespace GarleRo.MockDataService
{
    /// <summary>The services the app resolves in mock mode.</summary>
    public static class TypeLocator
    {
        static IContainer container;

        public static void Start()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<UserDataService>().As<IUserDataService>().SingleInstance();
            builder.RegisterType<CategoryDataService>().As<ICategoryDataService>().SingleInstance();
            builder.RegisterType<GPSHomeDataService>().As<IGPSHomeDataService>().SingleInstance();
            builder.RegisterType<GPSProductHomeDataService>().As<IProductHomeDataService>().As<IGPSProductHomeDataService>().SingleInstance();
            builder.RegisterType<CatalogDataService>().As<ICatalogDataService>().As<IGPSCatalogDataService>().As<IClosetCatalogDataService>().SingleInstance();
            builder.RegisterType<CartDataService>().As<ICartDataService>().As<IGPSCartDataService>().As<IClosetCartDataService>().SingleInstance();
            builder.RegisterType<WishlistDataService>().As<IWishlistDataService>().As<IGPSWishlistDataService>().SingleInstance();
            container = builder.Build();
        }

        /// <summary>
        /// Every request for the same interface returns the one instance created the first time it
        /// was resolved.
        /// </summary>
        public static T Resolve<T>() => container.Resolve<T>();
    }
}
