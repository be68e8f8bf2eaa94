/*
 * Message and status deserialized from a successful StartTrial reply.
 */
namespace UPSClient_PCL
{
    public class StartTrialResponse
    {
        public string Message { get; set; }
        public StartTrialStatus Status { get; set; }
    }

}
