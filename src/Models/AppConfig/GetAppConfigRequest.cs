namespace UPSClient_PCL.src.Models.AppConfig
{
    public class GetAppConfigRequest
    {
        /// <summary>
        /// Determines application that have been used by the user.
        /// </summary>
        /// <example>HPP</example>
        public string App { get; set; }
    }
}
