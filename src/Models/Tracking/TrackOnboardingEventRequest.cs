using System;
using System.Collections.Generic;

namespace UPSClient_PCL.src.Models.Tracking
{
    public sealed class TrackOnboardingEventRequest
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
        /// Tracking Id.
        /// </summary>
        /// <example>2345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public Guid? TrackingId { get; set; }
        
        /// <summary>
        /// Current wizard step.
        /// </summary>
        /// <example>CreateNewProject</example>
        /// <remarks>Can be null</remarks>
        public string Step { get; set; }
        
        /// <summary>
        /// Event name.
        /// </summary>
        /// <example>OpenDialog</example>
        public string EventName { get; set; }
        
        /// <summary>
        /// Key-Value parameters.
        /// </summary>
        /// <example>"FirstStepParameterKey": "FirstStepParameterValue", "SecondStepParameterKey": "SecondStepParameterValue"</example>
        /// <remarks>Can be null</remarks>
        public Dictionary<string, string> Parameters { get; set; }
        
                
        /// <summary>
        /// PMO app platform.
        /// </summary>
        /// <example>HppSite</example>
        public string Platform { get; set; }
    }
}
