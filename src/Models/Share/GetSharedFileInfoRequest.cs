namespace UPSClient_PCL.src.Models.Share
{
    public class GetSharedFileInfoRequest
    {
        /// <summary>
        /// PV file external id.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string ExternalId { get; set; }

        /// <summary>
        /// Email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// UPS token.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string Token { get; set; }
    }
}
