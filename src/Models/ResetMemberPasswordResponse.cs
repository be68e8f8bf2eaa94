namespace UPSClient_PCL.Models
{
    public class ResetMemberPasswordResponse
    {
        public GetTeamMembersInfoResponse.TeamMemberInfo TeamMemberInfo { get; set; }
    }
}
