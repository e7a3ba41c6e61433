/*
 * A service contract with no members; TypeLocator registers a user data service under it.
 */
namespace GarleRo.DataService
{
    public interface IUserDataService
    {
    }
}
