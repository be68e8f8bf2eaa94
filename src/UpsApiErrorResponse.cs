/*
 * Error body model; the defaults keep Message and ErrorDetails non-null when the JSON omits them.
 */
namespace UPSClient_PCL.src
{
    public class UpsApiErrorResponse
    {
        public bool IsLangKey { get; set; } = false;
        public string Message { get; set; } = "";
        public string[] ErrorDetails { get; set; } = new string[0];
    }
}
