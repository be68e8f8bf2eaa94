/*
 * JSON model of one generated task, with its parent link, duration, predecessor ids and resource
 * names; GetOutlineLevel gives its depth in the parent tree.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UPSClient_PCL.src.Models.Onboarding
{
    public class CreateProjectWithErixTaskModel
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("notes")]
        public string Notes { get; set; }
        
        [JsonProperty("parent_task_id")]
        public int? ParentTaskId { get; set; }
        
        [JsonProperty("duration")]
        public int Duration { get; set; }
        
        [JsonProperty("predecessors")]
        public List<int> Predecessors { get; set; }
        
        [JsonProperty("resource_names")]
        public List<string> ResourceNames { get; set; }

        [JsonProperty("is_milestone")]
        public bool? IsMilestone { get; set; }
        
        /// <summary>
        /// Counts levels by following ParentTaskId through taskById. A task with no parent, or
        /// whose parent is missing from the map, is level 1. Example: 4 under 3 under root 1 gives
        /// 1+1+1 = 3.
        /// </summary>
        public int GetOutlineLevel(Dictionary<int, CreateProjectWithErixTaskModel> taskById)
        {
            if (!ParentTaskId.HasValue)
                return 1;

            var parentTaskId = ParentTaskId.Value;
            if (!taskById.TryGetValue(parentTaskId, out var parentTask))
                return 1;
            
            return parentTask.GetOutlineLevel(taskById) + 1;
        }
    }
}
