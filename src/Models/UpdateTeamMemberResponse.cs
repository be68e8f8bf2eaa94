namespace UPSClient_PCL.Models
{
    public class UpdateTeamMemberResponse
    {
        public GetTeamMembersInfoResponse.TeamMemberInfo TeamMemberInfo { get; set; }
    }
}
