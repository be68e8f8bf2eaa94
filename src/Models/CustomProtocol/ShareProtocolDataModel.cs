namespace UPSClient_PCL.src.Models.CustomProtocol
{
    public class ShareProtocolDataModel
    {
        /// <summary>
        /// PV file id.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string FileId { get; set; }

        /// <summary>
        /// PV file external id.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string ExternalId { get; set; }
    }
}
