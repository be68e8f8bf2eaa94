/*
 * Request model adding business name, size and experience details to an Email and Token.
 */
namespace UPSClient_PCL.src.Models
{
    public class SetMoreDetailsRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public string BusinessName { get; set; }
        public string BusinessSize { get; set; }
        public string ProjectManagementExp { get; set; }
    }
}
