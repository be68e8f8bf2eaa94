namespace UPSClient_PCL.Models
{
    public class ShareRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public string ShareAs { get; set; }
        public string Base64FileContent { get; set; }
        public string ToEmails { get; set; }
        public string ProjectName { get; set; }
        public string ProjectLink { get; set; }
        public string Message { get; set; }
    }
}
