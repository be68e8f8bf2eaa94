using System;

namespace UPSClient_PCL.src.Models.Tracking
{
    public sealed class LogAccountTrackingIdRequest
    {
        /// <summary>
        /// Email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Unique Project Site key used to authorize a user.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string Token { get; set; }

        /// <summary>
        /// Tracking id the user should be linked to.
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public Guid TrackingId { get; set; }

    }
}
