using System;

namespace UPSClient_PCL.src.Models
{
    public sealed class GetSurveyDetailsResponse
    {
        /// <summary>
        /// User industry.
        /// </summary>
        public string Industry { get; set; }

        /// <summary>
        /// User PM tools.
        /// </summary>
        public string PMTools { get; set; }

        /// <summary>
        /// User project type.
        /// </summary>
        public string ProjectType { get; set; }

        /// <summary>
        /// User experience level.
        /// </summary>
        public string Experience { get; set; }

        /// <summary>
        /// Date when user used survey last time.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// What user did in the end - opened the file he renders with survey
        /// or closed the survey.
        /// </summary>
        public string FirstAction { get; set; }

        /// <summary>
        /// EmptyResponse.
        /// </summary>
        public static readonly GetSurveyDetailsResponse EmptyResponse = new GetSurveyDetailsResponse
        {
            IsEmpty = true,
        };

        /// <summary>
        /// Indicates whether the survey answer exists or not.
        /// </summary>
        public bool IsEmpty { get; set; }
    }
}
