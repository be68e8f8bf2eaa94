namespace UPSClient_PCL.src.Models.Subprojects
{
    public class SubprojectInfoResponse
    {
        /// <summary>
        /// Gets or sets the subproject guid.
        /// </summary>
        public string ProjectGuid { get; set; }

        /// <summary>
        /// Gets or sets the subproject Enterprise VM info.
        /// </summary>
        public string ProjectInfo { get; set; }
    }
}
