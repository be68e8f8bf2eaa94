using System.Collections.Generic;

namespace UPSClient_PCL.Models
{
    public class SetDivisionsRequest : BaseDivisionRequest
    {
        public string UserEmail { get; set; }

        public List<int> Divisions { get; set; }
    }
}
