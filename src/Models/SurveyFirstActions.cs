namespace UPSClient_PCL.src.Models
{
    public static class SurveyFirstActions
    {
        /// <summary>
        /// User pressed "New" button.
        /// </summary>
        public const string New = "New";

        /// <summary>
        /// User pressed "Open" button.
        /// </summary>
        public const string Open = "Open";

        /// <summary>
        /// User closed survey window.
        /// </summary>
        public const string Close = "Close";
    }
}
