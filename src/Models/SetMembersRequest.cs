/*
 * Assigns members, listed by email, to the division with DivisionId.
 */
namespace UPSClient_PCL.Models
{
    public class SetMembersRequest:BaseDivisionRequest
    {
        public int DivisionId { get; set; }
        public string[] MemberEmails { get; set; }
    }
}
