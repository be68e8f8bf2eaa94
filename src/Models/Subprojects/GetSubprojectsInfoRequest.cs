using System.Collections.Generic;

namespace UPSClient_PCL.src.Models.Subprojects
{
    public class GetSubprojectsInfoRequest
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
        /// Subproject guids.
        /// </summary>
        /// <example>[12345F67-890E-1F2D-34C5-678ABDE9Z1C2]</example>
        public List<string> SubprojectGuids { get; set; }
    }
}
