/*
 * Reply pairing a division's id with the id of its folder.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class CreateDivisionFolderResponse
    {
        public int DivisionId { get; set; }

        public String FolderId { get; set; }
    }
}
