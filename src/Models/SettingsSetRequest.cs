/*
 * Sends a full TemplateOptions set for the authenticated email and token.
 */
namespace UPSClient_PCL.Models
{
    public class SettingsSetRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public TemplateOptions Options { get; set; }
    }
}
