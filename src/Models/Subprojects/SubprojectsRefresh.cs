namespace UPSClient_PCL.src.Models.Subprojects
{
    public class SubprojectsRefresh
    {
        /// <summary>
        /// Subproject ID.
        /// </summary>
        public string SubprojectGuid { get; set; }
        /// <summary>
        /// Should be refreshed.
        /// </summary>
        /// <example>1</example>
        public bool ShouldBeRefreshed { get; set; }
    }
}
