namespace UPSClient_PCL.Models
{
    public class SettingsRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
    }
}
