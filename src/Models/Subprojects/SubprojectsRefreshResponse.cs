/*
 * Wraps the list of SubprojectsRefresh entries, each pairing a subproject guid with a
 * should-refresh flag.
 */
using System.Collections.Generic;

namespace UPSClient_PCL.src.Models.Subprojects
{
    public class SubprojectsRefreshResponse
    {
        /// <summary>
        /// Subprojects refreshed ids.
        /// </summary>
        public List<SubprojectsRefresh> SubprojectsRefreshList { get; set; }
    }
}
