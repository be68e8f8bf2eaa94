/*
 * Sign-in reply; Errors starts as an empty list when the JSON omits it.
 */
using System.Collections.Generic;


namespace UPSClient_PCL.src.Models
{
    public class SignInResponse
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public List<string> Errors { get; set; } = new List<string>();
    }
}
