/*
 * Loads all categories and keeps the sub-categories of the one whose Name equals selectedCategory
 * as the page's tiles. Choosing a tile creates CatalogListPage, sets the sub-category on its view
 * model and pushes the page. Setting the sub-category starts the product load before the push
 * happens.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarleRo.DataService;
using GarleRo.ShoppingCart.Models;
using GarleRo.Views.Catalog;
using Xamarin.Forms;

namespace GarleRo.ViewModels.Catalog
{
    /// <summary>A category's tiles: its sub-categories; one lists its products.</summary>
    public class CategoryPageViewModel : ShopBaseViewModel
    {
        ObservableCollection<Category> categories;

        public CategoryPageViewModel(ICategoryDataService categoryDataService, string selectedCategory)
        {
            BackButtonCommand = new Command(async obj => await Application.Current.MainPage.Navigation.PopAsync());
            // Shows the same fixed alert every time.
            NotificationCommand = new Command(async obj => await Application.Current.MainPage.DisplayAlert("Notifications", "You have no new notifications.", "OK"));
            CategorySelectedCommand = new Command<Category>(async category =>
            {
                var page = new CatalogListPage();
                ((CatalogPageViewModel)page.BindingContext).SubCategory = category;
                await Application.Current.MainPage.Navigation.PushAsync(page);
            });
            // Load is async void, so Categories stays null until the data arrives.
            Load(categoryDataService, selectedCategory);
        }

        public ObservableCollection<Category> Categories
        {
            get => categories;
            set
            {
                categories = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackButtonCommand { get; }
        public ICommand NotificationCommand { get; }
        public ICommand CategorySelectedCommand { get; }

        /// <summary>
        /// The name must match exactly and case-sensitively. First throws InvalidOperationException
        /// when no category has that name.
        /// </summary>
        async void Load(ICategoryDataService categoryDataService, string selectedCategory) =>
            Categories = new ObservableCollection<Category>((await categoryDataService.GetCategoriesAsync()).First(c => c.Name == selectedCategory).SubCategories);
    }
}
