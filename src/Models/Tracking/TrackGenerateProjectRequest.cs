using System;

namespace UPSClient_PCL.src.Models.Tracking
{
    public sealed class TrackGenerateProjectRequest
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
        /// Name of the project.
        /// </summary>
        /// <example>Mercury Move</example>
        public string ProjectName { get; set; }

        /// <summary>
        /// Start date of the project.
        /// </summary>
        /// <example>2024-04-04T00:00:00</example>
        public DateTime ProjectStartDate { get; set; }

        /// <summary>
        /// Optional description for the project
        /// </summary>
        /// <example>This project is to migrate our accounting software</example>
        /// <remarks>Can be null</remarks>
        public string ProjectDescription { get; set; }

        /// <summary>
        /// Gets or Sets the serialized output from API. 
        /// </summary>
        /// <example>An example summary for this project. of this project.</example>
        /// <remarks>Can be null</remarks>
        public string Output { get; set; }

        /// <summary>
        /// Gets or Sets the input token count. 
        /// </summary>
        /// <example>This is this input token count from AI chat completions.</example>
        public int InputTokens { get; set; }

        /// <summary>
        /// Gets or Sets the output token count. 
        /// </summary>
        /// <example>This is this output token count from AI chat completions.</example>
        public int OutputTokens { get; set; }
    }
}
