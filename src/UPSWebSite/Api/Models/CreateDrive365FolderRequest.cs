/*
 * Carries the email, token and organization id sent to create a folder.
 */
namespace UPSWebSite.Api.Models
{
    public class CreateDrive365FolderRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public int OrganizationID { get; set; }
    }
}
