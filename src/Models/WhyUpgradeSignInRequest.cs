namespace UPSClient_PCL.src.Models
{
    public class WhyUpgradeSignInRequest
    {
        /// <summary>
        /// User email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// UPS token.
        /// </summary>
        public string Token { get; set; }
    }
}
