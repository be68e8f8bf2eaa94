using System;
using System.Collections.Generic;

namespace UPSClient_PCL.src.Models.Subprojects
{
    public class SubprojectRefreshRequest
    {
        /// <summary>
        /// Email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Unique Project Site key used to authorize a user
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public string Token { get; set; }

        /// <summary>
        /// Last subprojects' update request time by the client.
        /// </summary>
        /// <example>2016-12-01T12:00:07.6969016</example>
        public DateTime LastUpdateRequestTime { get; set; }

        /// <summary>
        /// Subprojects ids.
        /// </summary>
        /// <example>["12345F67-890E-1F2D-34C5-678ABDE9Z1C2"]</example>
        public List<string> SubprojectGuids { get; set; }
    }
}
