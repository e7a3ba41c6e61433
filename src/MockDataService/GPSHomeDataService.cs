/*
 * Serves home-screen product and banner data, partly from a live HTTP endpoint and partly from a
 * JSON resource embedded in the assembly that defines App. The class doubles as the contract for
 * that JSON: DataContractJsonSerializer reads the "products" and "bannerimage" keys into
 * OfferProducts and BannerImage on a fresh instance of this same type. Each read of DataService
 * parses the resource again, so the offer, specific-product and banner calls each work on their
 * own copy. GetMeltenexProductsAsync instead fetches ProductEntity JSON over HTTP and maps it to
 * Product with AutoMapper.
 */
using AutoMapper;
using GarleRo.DataService;
using GarleRo.Entities;
using GarleRo.ShoppingCart.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace GarleRo.MockDataService
{
    /// <summary>
    /// Preserve keeps every member through the Xamarin linker, so the reflection-based serializer
    /// can still find the DataMember properties.
    /// </summary>
    [Preserve(AllMembers = true)]
    [DataContract]
    public class GPSHomeDataService : IGPSHomeDataService, IProductHomeDataService
    {
        private readonly HttpClient httpClient = new HttpClient();
        /// <summary>
        /// Holds only the most recent parse; DataService overwrites it on each access instead of
        /// returning it.
        /// </summary>
        private GPSHomeDataService dataService;
        [DataMember(Name = "products")]
        public List<Product> OfferProducts { get; set; }
        [DataMember(Name = "bannerimage")]
        public string BannerImage { get; set; }

        /// <summary>
        /// Each get opens and deserializes gps.json afresh, so two reads in one method parse the
        /// file twice.
        /// </summary>
        public GPSHomeDataService DataService
            => dataService = PopulateData<GPSHomeDataService>("gps.json");

        public async  Task<List<Product>> GetMeltenexProductsAsync()
        {
            List<Product> Products = new List<Product>();
            try
            {
                // BaseUri is joined as plain text, so it needs a trailing slash for api/Product to
                // form a valid path.
                var Uri = new UriBuilder(App.BaseUri + "api/Product");//--live url;            
                var httpResponse = await httpClient.GetAsync(Uri.ToString());
                if (httpResponse != null)
                {
                    var data = httpResponse.Content.ReadAsStringAsync().Result;
                    if (data != null)
                    {
                        var productEntity = JsonConvert.DeserializeObject<List<ProductEntity>>(data);
                        // A body of the literal null deserializes to null, leaving Products as the
                        // empty list created above.
                        if (productEntity != null)                        
                        {                           
                            // Uses the static AutoMapper API, so a ProductEntity-to-Product map
                            // must be configured before this runs.
                            Products = Mapper.Map<List<ProductEntity>, List<Product>>(productEntity);                        
                        }
                    }
                }

            }
            catch (HttpRequestException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }                     
            return Products;
        }

        /// <summary>
        /// This method to get the products from Mock Service
        /// </summary>
        /// <returns>Returns list of Products</returns>
        public async Task<List<Product>> GetOfferProductsAsync()
        {
            List<Product> products = new List<Product>();
            try
            {
                // Keeps only discounted items: products with DiscountPercent 15 and 0 yield just
                // the first. If the resource has no products key, the result is null rather than
                // an empty list.
                products = this.DataService?.OfferProducts?.Where(s => s.DiscountPercent > 0).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return await Task.FromResult(products);
        }
        public async Task<List<Product>> GetSpecificProductsAsync()
        {
            List<Product> products = new List<Product>();
            try
            {
                // Selects sub-category 3 only, with the same null result when the resource has no
                // products.
                products = this.DataService?.OfferProducts?.Where(s => s.SubCategoryId == 3).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return await Task.FromResult(products);
        }
        public async Task<List<Banner>> GetBannersAsync()
        {
            List<Banner> banners = new List<Banner>();
            try
            {
                // Always yields exactly one banner, whose image is null when the resource lacks a
                // bannerimage key.
                banners.Add(new Banner
                {
                    BannerImage = this.DataService?.BannerImage
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return await Task.FromResult(banners);
        }
        private static T PopulateData<T>(string fileName)
        {
            // For "gps.json" this looks up "GarleRo.MockData.gps.json" in the assembly that
            // defines App.
            var resourceName = $"GarleRo.MockData.{fileName}";
            T data;
            using (
                Stream stream =
                    typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream(resourceName))
            {
                // ReadObject builds a new T from the stream, and the cast relies on the JSON root
                // matching T's DataMember names.
                data = (T)(new DataContractJsonSerializer(typeof(T))).ReadObject(stream);
            }
            return data;
        }

    }

}
