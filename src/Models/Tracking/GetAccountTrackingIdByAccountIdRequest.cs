namespace UPSClient_PCL.src.Models.Tracking
{
    public sealed class GetAccountTrackingIdByAccountIdRequest
    {
        /// <summary>
        /// Account Id.
        /// </summary>
        /// <example>500000</example>
        public int AccountId { get; set; }

        /// <summary>
        /// Security Token Service token to check.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string Token { get; set; }
    }
}
