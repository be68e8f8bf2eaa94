/*
 * Exception that wraps another and reuses its message; TrackingClient raises it for DNS failures.
 */
using System;

namespace UPSClient_PCL.src.Errors
{
    public class DnsResolutionException : Exception
    {
        public DnsResolutionException(Exception innerException) : base(innerException?.Message, innerException)
        {
        }
    }
}
