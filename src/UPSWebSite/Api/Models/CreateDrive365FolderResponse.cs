/*
 * Reply to folder creation: the folder id is a public field, alongside message and status
 * properties.
 */
namespace UPSWebSite.Api.Models
{
    public class CreateDrive365FolderResponse
    {
        public string Drive365FolderId;
        public string Message { get; set; }
        public CreateDrive365FolderStatus Status { get; set; }
    }
}
