/*
 * Reply carrying the added member's info as the service returns it.
 */
namespace UPSClient_PCL.Models
{
    public class AddMemberResponse
    {
        public GetTeamMembersInfoResponse.TeamMemberInfo MemberInfo { get; set; }

    }
}
