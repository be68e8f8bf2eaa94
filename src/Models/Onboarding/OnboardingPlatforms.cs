/*
 * Platform names as nameof constants, so each value equals its identifier; they have the shape of
 * TrackOnboardingEventRequest.Platform, whose example is HppSite.
 */
namespace UPSClient_PCL.src.Models.Onboarding
{
    public static class OnboardingPlatforms
    {
        public const string HppSite = nameof(HppSite);
        public const string HppStore = nameof(HppStore);
        public const string PvSite = nameof(PvSite);
        public const string PvStore = nameof(PvStore);
        public const string HpmSite = nameof(HpmSite);
        public const string HpmStore = nameof(HpmStore);
        public const string PvmSite = nameof(PvmSite);
        public const string PvmStore = nameof(PvmStore);
    }
}
