/*
 * Holds two feature switches; GetDefault builds a new instance with both enabled on every call, so
 * callers may change it without affecting others.
 */
namespace UPSClient_PCL.src.Models.AppConfig
{
    public class AppConfigModel
    {
        public bool EnableOnboardingExperience { get; set; }
        public bool EnableCreateWithErixWizard { get; set; }
        
        public static AppConfigModel GetDefault()
        {
            return new AppConfigModel
            {
                EnableOnboardingExperience = true,
                EnableCreateWithErixWizard = true
            };
        }
    }
}
