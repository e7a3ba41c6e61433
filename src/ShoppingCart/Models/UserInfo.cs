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

    /// <summary>A user as the sign-up form knows them.</summary>
    public class User
    {
        public string Name { get; set; }
        public string EmailId { get; set; }
        public string Password { get; set; }
    }
}
