/*
 * Loads the product and banner lists for the home screen from the REST API rooted at App.BaseUri.
 * It deserializes the JSON entity lists with Newtonsoft and maps them to shopping-cart models with
 * AutoMapper. One HttpClient, made in the constructor, is shared by every call on an instance.
 * Each method builds a URL, sends a GET, and only on a success status reads, deserializes and maps
 * the body; otherwise it returns an empty list. All three product methods request the same
 * "products/offer" endpoint.
 */
using AutoMapper;
using GarleRo.Entities;
using GarleRo.ShoppingCart.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace GarleRo.DataService
{
    /// <summary>
    /// Keeps all members from being stripped by the Xamarin linker.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class GPSHomeDataService:IGPSHomeDataService, IProductHomeDataService
    {
        /// <summary>
        /// Created once per service instance and reused by every request method below.
        /// </summary>
        readonly HttpClient httpClient;
        public GPSHomeDataService()
        {
            httpClient = new HttpClient();
        } 

        #region Products

        public async Task<List<Product>> GetMeltenexProductsAsync()
        {
            // Stays empty, rather than null, when the response is null, has a non-success status
            // or its body deserializes to null.
            var Products = new List<Product>();
         
            try
            {

                // Plain string concatenation, so BaseUri must end with a slash: a base ending in
                // "/api/" gives ".../api/products/offer", while one ending in "/api" would give
                // ".../apiproducts/offer".
                var ServiceURL = new UriBuilder(App.BaseUri + "products/offer");
                var response = await httpClient.GetAsync(ServiceURL.ToString());
                if (response != null)
                {
                    // Statuses such as 404 or 500 raise nothing here; they fall through to the
                    // empty list.
                    if (response.IsSuccessStatusCode)
                    {
                        var data = response.Content.ReadAsStringAsync().Result;
                        if (data != null)
                        {
                            // A body of the JSON literal null deserializes to null, which the next
                            // check turns into the empty result.
                            var ProductList = JsonConvert.DeserializeObject<List<Entities.ProductEntity>>(data);
                            if (ProductList != null)
                            {
                                // Uses AutoMapper's static Mapper, so a ProductEntity-to-Product
                                // map must be configured before this method runs.
                                Products = Mapper.Map<List<Entities.ProductEntity>, List<Product>>(ProductList);
                            }
                        }
                    }

                }
            }
            catch (HttpRequestException httpRequestException)
            {
                // Network and protocol failures from GetAsync reach the caller as
                // HttpRequestException.
                throw httpRequestException;
            }
            catch (Exception exception)
            {
                // Any other failure, such as malformed JSON in the body, also propagates to the
                // caller instead of yielding an empty list.
                throw exception;
            }

            return Products;
        }

        /// <summary>
        /// Requests the same endpoint and follows the same steps as GetMeltenexProductsAsync, so
        /// both return equivalent lists.
        /// </summary>
        public async Task<List<Product>> GetOfferProductsAsync()
        {
            var Products = new List<Product>();
           
            try
            {

                var ServiceURL = new UriBuilder(App.BaseUri + "products/offer");
                var response = await httpClient.GetAsync(ServiceURL.ToString());
                if (response != null)
                {
                    if (response.IsSuccessStatusCode)
                    {
                        var data = response.Content.ReadAsStringAsync().Result;
                        if (data != null)
                        {
                            var ProductList = JsonConvert.DeserializeObject<List<Entities.ProductEntity>>(data);
                            if (ProductList != null)
                            {
                                Products = Mapper.Map<List<Entities.ProductEntity>, List<Product>>(ProductList);
                            }
                        }
                    }

                }
            }
            catch (HttpRequestException httpRequestException)
            {
                throw httpRequestException;
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return Products;
        }

        /// <summary>
        /// Requests the same "products/offer" endpoint as the two methods above.
        /// </summary>
        public async Task<List<Product>> GetSpecificProductsAsync()
        {
            var Products = new List<Product>();
           
            try
            {

                var ServiceURL = new UriBuilder(App.BaseUri + "products/offer");
                var response = await httpClient.GetAsync(ServiceURL.ToString());
                if (response != null)
                {
                    if (response.IsSuccessStatusCode)
                    {
                        var data = response.Content.ReadAsStringAsync().Result;
                        if (data != null)
                        {
                            var ProductList = JsonConvert.DeserializeObject<List<Entities.ProductEntity>>(data);
                            if (ProductList != null)
                            {
                                Products = Mapper.Map<List<Entities.ProductEntity>, List<Product>>(ProductList);
                            }
                        }
                    }

                }
            }
            catch (HttpRequestException httpRequestException)
            {
                throw httpRequestException;
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return Products;
        }


        #endregion

        #region Banners

        /// <summary>
        /// Same request, status and null handling as the product methods, but against
        /// "products/banner".
        /// </summary>
        public async Task<List<Banner>> GetBannersAsync()
        {
            var Banners = new List<Banner>();
           
            try
            {

                var ServiceURL = new UriBuilder(App.BaseUri + "products/banner");
                var response = await httpClient.GetAsync(ServiceURL.ToString());
                if (response != null)
                {
                    if (response.IsSuccessStatusCode)
                    {
                        var data = response.Content.ReadAsStringAsync().Result;
                        if (data != null)
                        {
                            var BannerList = JsonConvert.DeserializeObject<List<Entities.BannerEntity>>(data);
                            if (BannerList != null)
                            {
                                // Needs a configured BannerEntity-to-Banner map on the static
                                // Mapper.
                                Banners = Mapper.Map<List<Entities.BannerEntity>, List<Banner>>(BannerList);
                            }
                        }
                    }

                }
            }
            catch (HttpRequestException httpRequestException)
            {
                throw httpRequestException;
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return Banners;
        }

        #endregion
    }
}
