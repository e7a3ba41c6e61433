/*
 * Carries the fixed text of an empty-state page: whether it belongs to the cart, a header, a body
 * and an image path. All are set once by the constructor and cannot change afterwards.
 */
namespace GarleRo.ViewModels.ErrorAndEmpty
{
    /// <summary>What an empty page says.</summary>
    public class EmptyCartPageViewModel : ShopBaseViewModel
    {
        public EmptyCartPageViewModel(bool isCartPage, string header, string content, string imagePath)
        {
            IsCartPage = isCartPage;
            Header = header;
            Content = content;
            ImagePath = imagePath;
        }

        public bool IsCartPage { get; }
        public string Header { get; }
        public string Content { get; }
        public string ImagePath { get; }
    }
}
