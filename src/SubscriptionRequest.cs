/*
 * Email and token, serialized as the GetSubscriptionInfo JSON request body.
 */
namespace UPSClient_PCL
{
    public class SubscriptionRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
    }
}
