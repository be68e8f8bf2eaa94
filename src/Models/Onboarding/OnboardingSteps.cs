/*
 * Onboarding wizard steps; TrackingClient sends step.ToString(), so renaming a member changes the
 * Step text it sends.
 */
namespace UPSClient_PCL.src.Models.Onboarding
{
    public enum OnboardingSteps
    {
        None,
        
        Generic,
        
        WelcomeToProjectPlan365,
        
        CreateNewProject,

        CreateWithErix,

        IAMSaveYourProject,

        IAMShareYourProject,
    }
}
