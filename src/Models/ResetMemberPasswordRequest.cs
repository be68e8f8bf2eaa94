/*
 * Asks for a password reset for the member in TeamMemberInfo, with EmailRecipients sent as one
 * string.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class ResetMemberPasswordRequest
    {
        public String Email { get; set; }
        public String Token { get; set; }
        public GetTeamMembersInfoResponse.TeamMemberInfo TeamMemberInfo { get; set; }
        public string EmailRecipients { get; set; }
    }
}
