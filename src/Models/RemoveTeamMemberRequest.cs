/*
 * Removes the member with MemberEmail from the caller's team.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class RemoveTeamMemberRequest
    {
        public String Email { get; set; }
        public String Token { get; set; }
        public String MemberEmail { get; set; }
    }
}
