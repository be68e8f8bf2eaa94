namespace UPSClient_PCL.src.Models.Tracking
{
    public sealed class LogAccountTrackingIdResponse
    {
        /// <summary>
        /// Gets or sets a flag indicating if the data was saved.
        /// </summary>
        public bool Success { get; set; }
    }
}
