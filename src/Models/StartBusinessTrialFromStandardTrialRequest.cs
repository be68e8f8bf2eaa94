/*
 * Request model carrying only an Email and Token, the same shape as BusinessTrialRequest.
 */
namespace UPSClient_PCL.src.Models
{
    public class StartBusinessTrialFromStandardTrialRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
    }
}
