/*
 * Builds a catalog page whose XAML bindings read from a category view model, which gets its
 * category data service from the mock or the regular type locator, as App.MockDataService selects.
 */
using GarleRo.DataService;
using GarleRo.ViewModels.Catalog;
using Xamarin.Forms;

namespace GarleRo.Views.Catalog
{
    public partial class CategoryTilePage : ContentPage
    {
        public CategoryTilePage(string selectedCategory)
        {
            InitializeComponent();
            var categoryDataServices = App.MockDataService ? MockDataService.TypeLocator.Resolve<ICategoryDataService>()
                                                        : TypeLocator.Resolve<ICategoryDataService>();
            // Set after InitializeComponent, so the bindings of the elements loaded from XAML
            // resolve against this view model.
            BindingContext = new CategoryPageViewModel(categoryDataServices, selectedCategory);
        }
    }
}
