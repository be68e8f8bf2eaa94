/*
 * Selects one division by id, with the inherited credentials.
 */
namespace UPSClient_PCL.Models
{
    public class GetDivisionRequest:BaseDivisionRequest
    {
        public int DivisionId { get; set; }
    }
}
