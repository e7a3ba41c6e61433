/*
 * Code-behind for a page that loads the current user's member products from an HTTP API and shows
 * a comma-joined code string in the quickCode field. OnAppearing starts GetMyMembers only while
 * quickCode is empty. GetMembersAsync fetches and maps the JSON, rebuilds the qrCode list, and
 * stores it joined in App._myCode. GetMyMembers then copies that value to quickCode and publishes
 * the products through MyMembers.
 */
using GarleRo.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Net.Http;
using System.Threading.Tasks;


using GarleRo.ShoppingCart.Models;
using AutoMapper;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Home {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePageMaster : ContentPage {

        public SfListView ListView;

        ObservableCollection<Product> myMembers;
        private readonly HttpClient httpClient = new HttpClient();

        public System.Collections.Generic.List<string> qrCode = new System.Collections.Generic.List<string>();

        
        public HomePageMaster()
        {
            InitializeComponent();
            BindingContext = new ViewModels.Home.HomePageMasterViewModel();
            // Exposes the XAML MenuList through the public ListView field.
            ListView = MenuList;

            
        }

        protected override void OnAppearing()
        {
            // A fetch starts only while the field is empty, so once a non-empty code is shown
            // later appearances reuse App._myCode without calling the API.
            if (quickCode.Text == "")
            {
                // GetMyMembers is not awaited, so the assignment below runs before the fetch
                // finishes; GetMyMembers shows the new code once it is built.
                GetMyMembers();

            }
            quickCode.Text = App._myCode;
        }

        async void GetMyMembers()
        {
            List<Product> members;
            try
            {
                members = await GetMembersAsync();
            }
            catch (Exception ex)
            {
                // Any failure, including one rethrown from GetMembersAsync, is shown as an alert,
                // and the return leaves quickCode and MyMembers unchanged.
                await DisplayAlert("Error", ex.Message, "OK");
                return;
            }
            quickCode.Text = App._myCode;
            // A null or empty result keeps the previous collection rather than clearing it.
            if (members != null && members.Count > 0)
            {
                MyMembers = new ObservableCollection<Product>(members);



            }
        }
        public ObservableCollection<Product> MyMembers
        {
            get => myMembers;
            set
            {
                // Compares references, so assigning the same collection raises no change
                // notification.
                if (myMembers == value)
                    return;

                myMembers = value;
                OnPropertyChanged("MyMembers");
            }
        }



        public async Task<List<Product>> GetMembersAsync()
        {
            List<Product> Products = new List<Product>();
            // Cleared on each call so the joined code reflects only this response.
            qrCode.Clear();


            try
            {
                UriBuilder uriBuilder = new UriBuilder(
     App.BaseUri + "api/Member?user=" + App.CurrentUserId);
                HttpResponseMessage response = await httpClient.GetAsync(uriBuilder.ToString());


                // On a non-success status nothing is parsed, App._myCode keeps its old value, and
                // an empty list is returned.
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = response.Content.ReadAsStringAsync().Result;
                    if (responseBody != null)
                    {
                        var result = JsonConvert.DeserializeObject<List<ProductEntity>>(responseBody);

                        if (result != null)
                        {
                            Products = Mapper.Map<List<ProductEntity>, List<Product>>(result);
                            Console.WriteLine("Member count is: "+ Products.Count);
                            if (Products.Count > 0 && Products[0].PreviewImages[0].Image != null)
                            {
                                Console.WriteLine(Products[0].PreviewImages[0].Image);
                            }
                            for (int i = 0; i < Products.Count; i++)
                            {
                                if (Products[i].PreviewImages[0].Image!=null)
                                {
                                    string data = Products[i].PreviewImages[0].Image;
                                    // Drops the first 44 characters, so a 50-character string
                                    // keeps its last 6; a string shorter than 44 throws here, and
                                    // the exception reaches GetMyMembers.
                                    data = data.Substring(44, data.Length - 44);
                                   

                                    qrCode.Add(data);
                                }
                                else
                                {
                                    // A product without a first preview image contributes this
                                    // file name, so every product adds exactly one entry.
                                    qrCode.Add("splash-profile.png");
                                }

                            }
                           
                            
                        }
                        // Two products, one without an image, give "abc,splash-profile.png"; a
                        // null deserialization result gives an empty string.
                        App._myCode = string.Join(",", qrCode);
                    }                    
                }                
            }
            catch (HttpRequestException httpRequestException)
            {
                throw httpRequestException;
            }
            catch (Exception e)
            {
                throw e;
            }
            return Products;
        }
    }
}
