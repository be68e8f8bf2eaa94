/*
 * What TrackingClient needs to know about the signed-in user to send an onboarding event. The
 * library's caller implements it and hands it in through SetUserInformationProvider.
 */
using System;

namespace UPSClient_PCL.src
{
    public abstract class AbstractUserInformationProvider
    {
        /// <summary>
        /// One of the OnboardingPlatforms names.
        /// </summary>
        public abstract string Platform { get; }
        public abstract bool UserIsLoggedIn { get; }
        public abstract string UpsEmail { get; }
        public abstract string UpsToken { get; }
        public abstract Guid TrackingId { get; }
    }
}
