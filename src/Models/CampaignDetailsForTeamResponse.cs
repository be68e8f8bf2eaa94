using System;

namespace UPSClient_PCL.src.Models
{
    public class CampaignDetailsForTeamResponse
    {
        /// <summary>
        /// Expiration date of campaign
        /// </summary>
        public DateTime CampaignExpirationDate { get; set; }

        /// <summary>
        /// Campaign session type
        /// </summary>
        public Campaign CampaignType { get; set; }

        /// <summary>
        /// Discount applied for campaign
        /// </summary>
        public int Discount { get; set; }

        /// <summary>
        /// Determines whether this campaign discount is available
        /// </summary>
        public bool HasCampaign { get; set; }

        /// <summary>
        /// Determines whether this grace period is expired
        /// </summary>
        public bool HasCCAlreadyExpired { get; set; }
    }
}
