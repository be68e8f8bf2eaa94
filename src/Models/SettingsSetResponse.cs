/*
 * Outcome of saving settings: a success flag and an error text.
 */
namespace UPSClient_PCL.Models
{
    public class SettingsSetResponse
    {
        public string Error { get; set; }
        public bool Success { get; set; }
    }
}
