/*
 * Requests team member data using the caller's email and token.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class GetTeamMembersInfoRequest
    {
        public String Email { get; set; }
        public String Token { get; set; }
    }
}
