/*
 * Plain holder for a create-with-Erix request: the user's email and token, plus project name,
 * start date and description.
 */
using System;

namespace UPSClient_PCL.src.Models.Onboarding
{
    public class CreateProjectWithErixRequestModel
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public string ProjectName { get; set; }
        public DateTime ProjectStartDate { get; set; }
        public string ProjectDescription { get; set; }
    }
}
