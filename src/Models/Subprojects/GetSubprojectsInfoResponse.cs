using System.Collections.Generic;

namespace UPSClient_PCL.src.Models.Subprojects
{
    public class GetSubprojectsInfoResponse
    {
        /// <summary>
        /// Gets or sets the subproject Enterprise VM info.
        /// </summary>
        public List<SubprojectInfoResponse> SubprojectsInfo { get; set; }
    }
}
