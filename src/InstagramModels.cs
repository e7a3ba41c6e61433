/*
 * Shapes for deserializing an Instagram user response with Newtonsoft.Json, where InstagramUser is
 * the root holding profile Data and response Meta. JsonProperty attributes map the snake_case JSON
 * keys. Picture and Data cover a separate profile-picture shape.
 */
using Newtonsoft.Json;

namespace GarleRo
{
    public class InstagramCounts
    {
        /// <summary>
        /// Media and Follows carry no attribute, so they rely on Json.NET's default name matching,
        /// which ignores case when deserializing.
        /// </summary>
        public int Media { get; set; }
        public int Follows { get; set; }

        [JsonProperty("followed_by")]
        public int FollowedBy { get; set; }
    }

    public class InstagramData
    {
        public string Id { get; set; }
        public string Username { get; set; }

        [JsonProperty("profile_picture")]
        public string ProfilePicture { get; set; }

        [JsonProperty("full_name")]
        public string FullName { get; set; }
        public string Bio { get; set; }
        public string Website { get; set; }

        [JsonProperty("is_business")]
        public bool IsBusiness { get; set; }
        public InstagramCounts Counts { get; set; }
    }

    public class InstagramMeta
    {
        public int Code { get; set; }
    }

    public class InstagramUser
    {
        public InstagramData Data { get; set; }
        public InstagramMeta Meta { get; set; }
    }

    ///// GOOGLE

    public class Picture
    {
        public Data Data { get; set; }
    }

    /// <summary>The picture behind a profile.</summary>
    public class Data
    {
    }
}
