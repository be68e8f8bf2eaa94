namespace UPSClient_PCL.src.Models
{
    
    
    public  class AddTrackTrialEventRequest
    {
        /// <summary>
        /// Gets or sets the unique identifier for the track trial event.
        /// </summary>
        public string Guid;

        /// <summary>
        /// Gets or sets the reference application related to the track trial event.
        /// GFP
        /// </summary>
        public string RefApp;

        /// <summary>
        /// Gets or sets the type of the track trial event.
        /// </summary>
        public string EventType;

        /// <summary>
        /// Gets or sets the trigger type for the track trial event.
        /// </summary>
        public string EventTriggerType;
    }
}
