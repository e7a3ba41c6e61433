/*
 * Builds the Autofac container that live mode resolves services from. Most interfaces map to
 * classes in the MockDataService namespace, while the home-page interfaces map to
 * GPSHomeDataService.
 */
using Autofac;

namespace GarleRo.DataService
{
    /// <summary>The services the app resolves in live mode.</summary>
    public static class TypeLocator
    {
        /// <summary>
        /// Stays null until Start runs, so Resolve throws if it is called before Start.
        /// </summary>
        static IContainer container;

        public static void Start()
        {
            var builder = new ContainerBuilder();
            // SingleInstance makes one shared object per registration. Every interface listed in
            // one chain, such as ICartDataService and IGPSCartDataService, resolves to the same
            // instance.
            builder.RegisterType<MockDataService.UserDataService>().As<IUserDataService>().SingleInstance();
            builder.RegisterType<MockDataService.CategoryDataService>().As<ICategoryDataService>().SingleInstance();
            builder.RegisterType<GPSHomeDataService>().As<IGPSHomeDataService>().As<IProductHomeDataService>().SingleInstance();
            builder.RegisterType<MockDataService.CatalogDataService>().As<ICatalogDataService>().As<IGPSCatalogDataService>().As<IClosetCatalogDataService>().SingleInstance();
            builder.RegisterType<MockDataService.CartDataService>().As<ICartDataService>().As<IGPSCartDataService>().As<IClosetCartDataService>().SingleInstance();
            builder.RegisterType<MockDataService.WishlistDataService>().As<IWishlistDataService>().As<IGPSWishlistDataService>().SingleInstance();
            container = builder.Build();
        }

        public static T Resolve<T>() => container.Resolve<T>();
    }
}
