using System;

namespace UPSClient_PCL.src.Models.Onboarding
{
    public sealed class StartGenerateProjectResponse
    {
        /// <summary>
        /// Response model for a request to generate a project.
        /// </summary>
        public Guid RequestId { get; set; }
    }
}
