/*
 * Reply for a created division: its id, name and folder, plus the inherited error codes.
 */
using System;

using UPSClient_PCL.Models;

namespace UPSClient_PCL.Models
{
    public class CreateDivisionResponse : BaseDivisionResponse
    {
        public int Id { get; set; }

        public String Name { get; set; }

        public String FolderId { get; set; }
    }
}
