using Newtonsoft.Json;

namespace UPSClient_PCL.Models
{
    public class SignUpRequest
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string ApplicationReferral { get; set; }
        public bool SendMails { get; set; }

        [JsonProperty("AppSecret")]
        private string _appSecret = "YOUR_APP_SECRET";
    }
}
