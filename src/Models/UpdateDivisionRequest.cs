/*
 * Renames a division; its two values are public fields, not properties.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class UpdateDivisionRequest : BaseDivisionRequest
    {
        public int DivisionId;
        public String DivisionName;
    }
}
