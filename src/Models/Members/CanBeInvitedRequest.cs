/*
 * Request naming both the invited and the inviting user's email addresses.
 */
namespace UPSClient_PCL.src.Models.Members
{
    public class CanBeInvitedRequest
    {
        public string InvitedUserEmail { get; set; }
        public string InvitingUserEmail { get; set; }
    }
}
