/*
 * Asks for a folder for an existing division, identified by DivisionId.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class CreateDivisionFolderRequest
    {
        public String Email { get; set; }

        public String Token { get; set; }

        public int DivisionId { get; set; }
    }
}
