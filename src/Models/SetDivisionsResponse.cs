namespace UPSClient_PCL.Models
{
    public class SetDivisionsResponse : BaseDivisionResponse
    {
    }
}
