/*
 * JSON result of project creation: the generated project plus success and completed flags, mapped
 * from lowercase keys by JsonProperty.
 */
using Newtonsoft.Json;

namespace UPSClient_PCL.src.Models.Onboarding
{
    public sealed class CreateProjectWithErixResultModel
    {
        [JsonProperty("project")]
        public CreateProjectWithErixProjectModel Project { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }
        
        [JsonProperty("completed")]
        public bool Completed { get; set; }
    }
}
