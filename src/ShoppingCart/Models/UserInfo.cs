using SQLite;

namespace GarleRo.ShoppingCart.Models
{
    /// <summary>The signed-in user, kept in the local database.</summary>
    public class UserInfo
    {
        [PrimaryKey]
        public int UserId { get; set; }
        public string EmailId { get; set; }
        public string UserName { get; set; }
    }
}
