/*
 * Reply listing a team's divisions alongside the inherited error codes.
 */
namespace UPSClient_PCL.Models
{
    public class GetDivisionsForTeamResponse:BaseDivisionResponse
    {
        public DivisionInformation[] Divisions { get; set; }
    }
}
