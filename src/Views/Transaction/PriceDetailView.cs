namespace GarleRo.Views.Transaction
{
    /// <summary>The checkout's total; its button pays.</summary>
    public class PriceDetailView : Bookmarks.PriceDetailView
    {
        public PriceDetailView() : base("PaymentCommand")
        {
        }
    }
}
