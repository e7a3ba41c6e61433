using AutoMapper;
using GarleRo.Entities;
using GarleRo.ShoppingCart.Models;

namespace GarleRo.Mapping
{
    public static class MapperConfig
    {
        public static void Config()
        {
            // The static mapper may be initialized once only; a new App starts from a clean one.
            Mapper.Reset();
            Mapper.Initialize(cfg =>
            {
                cfg.CreateMap<ProductEntity, Product>();
                cfg.CreateMap<BannerEntity, Banner>();
            });
        }
    }
}
