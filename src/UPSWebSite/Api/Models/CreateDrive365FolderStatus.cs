/*
 * Folder creation outcome; Error is zero, so an unset value reads as Error.
 */
namespace UPSWebSite.Api.Models
{
    public enum CreateDrive365FolderStatus
    {
        Error,
        FolderCreated
    }
}
