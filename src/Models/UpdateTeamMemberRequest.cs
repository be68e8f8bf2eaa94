namespace UPSClient_PCL.Models
{
    public class UpdateTeamMemberRequest
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public GetTeamMembersInfoResponse.TeamMemberInfo TeamMemberInfo { get; set; }
    }
}
