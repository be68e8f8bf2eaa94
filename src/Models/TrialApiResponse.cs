namespace UPSClient_PCL.src.Models
{
    public class TrialApiResponse
    {
        /// <summary>
        /// Determines whether <see cref="TrialInfoObject"/> exists in owner table
        /// </summary>
        public bool IsTrialStarted { get; set; }

        /// <summary>
        /// Email from response thats comes to starttrial URI
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// UPS token thats comes to starttrial uri
        /// </summary>
        public string Token { get; set; }
    }
}
