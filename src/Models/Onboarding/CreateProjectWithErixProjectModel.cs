/*
 * JSON model of a generated project whose flat task array links each child to its parent;
 * GetTasksOrderedByHierarchy returns the tasks parent-first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UPSClient_PCL.src.Models.Onboarding
{
    public sealed class CreateProjectWithErixProjectModel
    {
        [JsonProperty("title")]
        public string Title { get; set; }
        
        [JsonProperty("start_date")]
        public DateTime StartDate { get; set; }
        
        [JsonProperty("tasks")]
        public CreateProjectWithErixTaskModel[] Tasks { get; set; }

        /// <summary>
        /// Roots are tasks with a null ParentTaskId, and tasks whose parent id matches no task are
        /// never reached and are left out. All siblings are added before any of their subtrees.
        /// Example: roots 1 and 2, 3 under 1, 4 under 3 and 5 under 2 give 1,2,3,4,5.
        /// </summary>
        public CreateProjectWithErixTaskModel[] GetTasksOrderedByHierarchy()
        {
            var lookup = Tasks.ToLookup(t => t.ParentTaskId);

            var result = new List<CreateProjectWithErixTaskModel>();
            AppendChildren(null, lookup, result);

            return result.ToArray();
        }

        private static void AppendChildren(
            int? parentId,
            ILookup<int?, CreateProjectWithErixTaskModel> lookup,
            List<CreateProjectWithErixTaskModel> result)
        {
            var children = lookup[parentId].OrderBy(t => t.Id);
            foreach (var child in children)
                result.Add(child);

            foreach (var child in children)
                AppendChildren(child.Id, lookup, result);
        }
    }
}
