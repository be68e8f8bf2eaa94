namespace UPSClient_PCL.src.Models
{
    public class SurveyRequest
    {
        /// <summary>
        /// User email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// UPS token.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// What user did in the end - opened the file he renders with survey
        /// or closed the survey.
        /// </summary>
        public string FirstAction { get; set; }
    }
}
