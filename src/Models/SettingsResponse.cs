namespace UPSClient_PCL.Models
{
    public class SettingsResponse
    {
        public string Error { get; set; }

        public bool Success { get; set; }

        public TemplateOptions Options { get; set; }
    }
}
