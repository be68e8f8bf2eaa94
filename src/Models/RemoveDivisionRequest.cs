/*
 * Removes a division and says what happens to its files. FilesActions starts at 1, so an unset
 * FilesAction holds 0.
 */
namespace UPSClient_PCL.Models
{
    public class RemoveDivisionRequest:BaseDivisionRequest
    {
        public enum FilesActions { MoveToRoot = 1, DeleteAll, NotSet }
        public int DivisionId { get; set; }

        public FilesActions FilesAction { get; set; }
    }
}
