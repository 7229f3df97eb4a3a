using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// This data object is required value for social networking token authentication
    /// </summary>
    public class OAuthDataObject : Result
    {
        /// <summary>
        /// There is no OnParse override, so these values are set by the caller rather than read
        /// from a reply.
        /// </summary>
        public SocialPlatforms Platform { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// oauth_type can be facebook_token, facebook_access_token or google_access_token
        /// </summary>
        public OAuthTypes OAuthType { get; set; }
    }

}
