/*
 * Reply to a division removal, carrying only the inherited error codes.
 */
namespace UPSClient_PCL.Models
{
    public class RemoveDivisionResponse:BaseDivisionResponse
    {
    }
}
