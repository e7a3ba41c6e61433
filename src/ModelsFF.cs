/*
 * Plain records with no behaviour. ProductFF holds a product's listing fields and its owner's
 * UserId, and GPSModel ties a user to a product with a location, icon id and battery value. UserFF
 * holds a member's contact and login fields, and NetworkAuthData describes a social sign-in.
 */
namespace GarleRo
{
    /// <summary>A product or member record as the Splash tables hold it.</summary>
    public class ProductFF
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Brand { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Store { get; set; }
        public double Price { get; set; }
        public double Discount { get; set; }
        public string Image { get; set; }
        public string Color { get; set; }
        public int UserId { get; set; }
        public int GPS { get; set; }
    }

    public class GPSModel
    {
        public int Id { get; set; }
        /// <summary>
        /// UserId and ProductId refer to the owning user and the tracked product.
        /// </summary>
        public int UserId { get; set; }
        public int ProductId { get; set; }
        public string Location { get; set; }
        public int IconId { get; set; }
        public int Battery { get; set; }
    }

    public class UserFF
    {
        public int Id { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zipcode { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>The network a user signed in with, and how the sign-in button shows it.</summary>
    public class NetworkAuthData
    {
        /// <summary>
        /// SocialLoginPageViewModel sets Id to the network's user id and Name to the network's
        /// name, and leaves the other fields null.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public object Picture { get; set; }
        public object Foreground { get; set; }
        public string Background { get; set; }
    }
}
