using System.Collections.Generic;

namespace UPSClient_PCL.Models
{
    public class SignUpResponse
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public List<string> Errors { get; set; } = new List<string>();
    }
}
