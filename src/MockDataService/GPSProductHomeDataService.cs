/*
 * Supplies product and banner data for a home screen from two sources: a live product endpoint and
 * a JSON file embedded in the assembly that defines App. For the embedded file, the class is also
 * the deserialization target, with OfferProducts and BannerImage bound to the "products" and
 * "bannerimage" keys. Every DataService read reloads gps.json into a new instance, and the offer,
 * specific-product and banner methods filter or wrap what that load returns.
 * GetMeltenexProductsAsync reads ProductEntity JSON over HTTP and converts it to Product through
 * AutoMapper.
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
    /// Stops the Xamarin linker from stripping the members that DataContractJsonSerializer locates
    /// by reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    [DataContract]
    public class GPSProductHomeDataService : IGPSProductHomeDataService, IProductHomeDataService
    {
        private readonly HttpClient httpClient = new HttpClient();
        /// <summary>
        /// Assigned on every DataService access but not read afterwards, so no parsed data is
        /// cached between calls.
        /// </summary>
        private GPSProductHomeDataService dataService;
        [DataMember(Name = "products")]
        public List<Product> OfferProducts { get; set; }
        [DataMember(Name = "bannerimage")]
        public string BannerImage { get; set; }

        /// <summary>
        /// A fresh parse of the embedded resource happens on each get.
        /// </summary>
        public GPSProductHomeDataService DataService
            => dataService = PopulateData<GPSProductHomeDataService>("gps.json");

        public async  Task<List<Product>> GetMeltenexProductsAsync()
        {
            List<Product> Products = new List<Product>();
            try
            {
                // The path is appended as text, so BaseUri must already end in a slash.
                var Uri = new UriBuilder(App.BaseUri + "api/Product");//--live url;            
                var httpResponse = await httpClient.GetAsync(Uri.ToString());
                if (httpResponse != null)
                {
                    var data = httpResponse.Content.ReadAsStringAsync().Result;
                    if (data != null)
                    {
                        // If the response body is the JSON literal null, this yields null and the
                        // empty list from above is returned.
                        var productEntity = JsonConvert.DeserializeObject<List<ProductEntity>>(data);
                        if (productEntity != null)                        
                        {                           
                            // Depends on a ProductEntity-to-Product mapping registered with the
                            // static AutoMapper configuration beforehand.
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
                // Discount filter: items with DiscountPercent 20 pass, items with 0 are dropped. A
                // missing products key makes the whole result null.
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
                // Only sub-category 3 passes; the result is null instead of empty when no products
                // were loaded.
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
                // The list always holds one banner, with a null image if bannerimage is absent
                // from the resource.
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
            var resourceName = $"GarleRo.MockData.{fileName}";
            T data;
            using (
                Stream stream =
                    typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream(resourceName))
            {
                // Deserializes the stream into a new instance of T, assuming its JSON keys match
                // the DataMember names on T.
                data = (T)(new DataContractJsonSerializer(typeof(T))).ReadObject(stream);
            }
            return data;
        }

    }

}
