/*
 * Trial start outcome; Error is the zero value, so it is also the default.
 */
namespace UPSClient_PCL
{
    public enum StartTrialStatus
    {
        Error,
        TrialAlreadyStarted,
        TrialStarted
    }
}
