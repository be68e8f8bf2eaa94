/*
 * Reply to a rename, holding a division name and any error codes.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class UpdateDivisionResponse : BaseDivisionResponse
    {
        public String DivisionName { get; set; }
    }
}
