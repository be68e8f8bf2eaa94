namespace UPSClient_PCL.src.Models.Share
{
    public class SharedFileInfoModel
    {
        /// <summary>
        /// Email of the user who shared the project.
        /// </summary>
        public string FromEmail { get; set; }

        /// <summary>
        /// Email of the user recipient.
        /// </summary>
        public string ToEmail { get; set; }

        /// <summary>
        /// PV file id.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string Drive365FileId { get; set; }
    }
}
