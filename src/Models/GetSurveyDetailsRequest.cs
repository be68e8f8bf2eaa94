namespace UPSClient_PCL.src.Models
{
    public sealed class GetSurveyDetailsRequest
    {
        /// <summary>
        /// User email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// User UPS token.
        /// </summary>
        public string Token { get; set; }
    }
}
