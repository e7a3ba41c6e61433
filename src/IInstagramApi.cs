/*
 * Refit interface that fetches the five most recent media items for the access token's user,
 * returned as the raw HTTP response.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;


namespace GarleRo
{
    public interface IInstagramApi
    {
        [Get("/v1/users/self/media/recent/?access_token={accessToken}&count=5")]
        Task<HttpResponseMessage> GetUser(string accessToken);
    }
}
