using System;

namespace UPSClient_PCL.src.Models.Tracking
{
    public sealed class GetAccountTrackingIdResponse
    {
        /// <summary>
        /// Gets or sets tracking id.
        /// <para>
        /// if the retrieved account id is not an empty GUID, no further action is required as the user is known and already has an ID for the analytics.
        /// </para>
        /// <para>
        /// if the retrieved account id is an empty GUID, a check to see if an id is already stored in ApplicationData is carried out.
        /// </para>
        /// <para>
        /// If no ApplicationData id is found, GUID.NewGuid is used to create a new id.
        /// </para>
        /// <para>
        /// Calling code must send the id back with a call to LogAccountTrackingId to register the id in the database for subsequent use by the user.
        /// </para>
        /// </summary>
        /// <example>12345F67-890E-1F2D-34C5-678ABDE9Z1C2</example>
        public Guid AccountTrackingId { get; set; }
    }
}
