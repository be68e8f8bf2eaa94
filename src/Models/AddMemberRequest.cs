/*
 * Adds a team member, described by MemberInfo, on behalf of the authenticated Email and Token;
 * EmailRecipients travels as one string.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class AddMemberRequest
    {
        public String Email { get; set; }
        public String Token { get; set; }

        /// <summary> 
        /// Contains info about member to be added.
        /// </summary>
        public GetTeamMembersInfoResponse.TeamMemberInfo MemberInfo { get; set; }
        public string EmailRecipients { get; set; }
    }
}
