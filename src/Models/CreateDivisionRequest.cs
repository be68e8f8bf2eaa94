/*
 * Names a new division; the credentials come from BaseDivisionRequest.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class CreateDivisionRequest : BaseDivisionRequest
    {
        public String Name { get; set; }
    }
}
