/*
 * Asks whether the file FileId is shared with the address ToEmail.
 */
namespace UPSClient_PCL.Models
{
    public class IsFileSharedWithRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public string FileId { get; set; }
        public string ToEmail { get; set; }
    }
}
