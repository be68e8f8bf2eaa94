/*
 * Reply describing one division. Its data sits in public fields, which Json.NET serializes like
 * properties, and its members arrive as account-to-division pairs.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class GetDivisionResponse : BaseDivisionResponse
    {
        public class DivisionAssignment
        {
            public int AccountId { get; set; }
            public int DivisionId { get; set; }
        }

        public int DivisionId;
        public String DivisionName;
        public String DivisionFolderId;
        public DivisionAssignment[] DivisionMembers;
    }
}
