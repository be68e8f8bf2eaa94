/*
 * Request model carrying only an Email and Token.
 */
namespace UPSClient_PCL.src.Models
{
    public class BusinessTrialRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
    }
}
