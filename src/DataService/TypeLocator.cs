using Autofac;

namespace GarleRo.DataService
{
    /// <summary>The services the app resolves in live mode.</summary>
    public static class TypeLocator
    {
        static IContainer container;

        public static void Start()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<MockDataService.UserDataService>().As<IUserDataService>().SingleInstance();
            container = builder.Build();
        }

        public static T Resolve<T>() => container.Resolve<T>();
    }
}
