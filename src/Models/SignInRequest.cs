/*
 * Sign-in body; the private field is still serialized, under the name AppSecret, through its
 * JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace UPSClient_PCL.src.Models
{
    public class SignInRequest
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string ApplicationReferral { get; set; }

        [JsonProperty("AppSecret")]
        private string _appSecret = "YOUR_APP_SECRET";
    }
}
