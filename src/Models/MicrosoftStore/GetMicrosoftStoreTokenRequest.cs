/*
 * JSON request model holding an Email and Token; unset values are sent as null.
 */
namespace UPSClient_PCL.src.Models.MicrosoftStore
{
    public sealed class GetMicrosoftStoreTokenRequest
    {
        #region Fields

        public string Email { get; set; }

        public string Token { get; set; }

        #endregion
    }
}
