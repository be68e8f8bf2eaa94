namespace UPSClient_PCL.src.Models.CustomProtocol
{
    public class OpenProjectProtocolDataModel
    {
        /// <summary>
        /// PV file id.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string FileId { get; set; }
    }
}
