/*
 * Implements IUserDataService with no members of its own.
 */
using GarleRo.DataService;

namespace GarleRo.MockDataService
{
    public class UserDataService : IUserDataService
    {
    }
}
