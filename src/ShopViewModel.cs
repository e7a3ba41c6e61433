/*
 * Builds the shop's fixed categories and two item lists, with the first category selected at the
 * start. SelectGroupCommand keeps exactly one category selected. NavigateToDetailPageCommand
 * pushes ShopDetailPage for the tapped item on the INavigation passed to the constructor, not on
 * Application.Current.MainPage.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarleRo.Enum;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>The pool shop: its categories and items; an item opens its detail.</summary>
    public class ShopViewModel : BaseVM
    {
        public ShopViewModel(INavigation navigation)
        {
            CategoryModelList = new ObservableCollection<CategoryModel>(new[] { "Swimwear", "Pool Toys", "Accessories" }
                .Select(name => new CategoryModel { Name = name }));
            // "Swimwear" is selected before the user taps anything.
            CategoryModelList[0].Select = true;
            // Prices are display strings, not numbers, so nothing here can total them. ItemType
            // tags each item separately from the list it sits in, which is why the goggles are
            // marked Accessory in this list.
            ItemModelList = new ObservableCollection<ItemModel>
            {
                new ItemModel { Name = "Swim Trunks", Image = "trunks.png", Price = "$24.99", ItemType = ItemType.Swimwear },
                new ItemModel { Name = "One-Piece Swimsuit", Image = "swimsuit.png", Price = "$39.99", ItemType = ItemType.Swimwear },
                new ItemModel { Name = "Swim Goggles", Image = "goggles.png", Price = "$12.99", ItemType = ItemType.Accessory },
            };
            ItemToyModelList = new ObservableCollection<ItemModel>
            {
                new ItemModel { Name = "Pool Noodle", Image = "noodle.png", Price = "$4.99", ItemType = ItemType.Toy },
                new ItemModel { Name = "Inflatable Flamingo", Image = "flamingo.png", Price = "$19.99", ItemType = ItemType.Toy },
            };
            SelectGroupCommand = new Command<CategoryModel>(category =>
            {
                // Compares by reference. Tapping "Pool Toys" sets its Select to true and clears it
                // on "Swimwear" and "Accessories"; a null parameter clears all three.
                foreach (var each in CategoryModelList)
                    each.Select = each == category;
            });
            NavigateToDetailPageCommand = new Command<ItemModel>(async item => await navigation.PushAsync(new ShopDetailPage(item)));
        }

        public ObservableCollection<CategoryModel> CategoryModelList { get; }
        public ObservableCollection<ItemModel> ItemModelList { get; }
        public ObservableCollection<ItemModel> ItemToyModelList { get; }

        public ICommand SelectGroupCommand { get; }
        public ICommand NavigateToDetailPageCommand { get; }
    }
}
