/*
 * Campaign kinds with explicit integer values, stored in
 * CampaignDetailsForTeamResponse.CampaignType.
 */
namespace UPSClient_PCL.src.Models
{
    public enum Campaign
    {
        Name = 0,
        Age = 1,
        Alphabet = 2,
        Code = 3
    }
}
