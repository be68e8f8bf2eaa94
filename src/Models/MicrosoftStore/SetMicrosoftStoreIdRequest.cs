/*
 * Request model pairing an Email and Token with a MicrosoftStoreId; unset values serialize as
 * null.
 */
namespace UPSClient_PCL.src.Models.MicrosoftStore
{
    public sealed class SetMicrosoftStoreIdRequest
    {
        #region Fields

        public string Email { get; set; }

        public string Token { get; set; }

        public string MicrosoftStoreId { get; set; }

        #endregion
    }
}
