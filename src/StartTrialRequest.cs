/*
 * Email, token and product, serialized as the StartTrial JSON body.
 */
namespace UPSClient_PCL
{
    public class StartTrialRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public string Product { get; set; }
    }
}
