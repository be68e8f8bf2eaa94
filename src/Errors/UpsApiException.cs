/*
 * Carries the parsed error body in Error; the base Message is not taken from it.
 */
using System;

namespace UPSClient_PCL.src.Errors
{
    public class UpsApiException : Exception
    {
        public UpsApiErrorResponse Error { get; private set; }

        public UpsApiException(UpsApiErrorResponse error)
        {
            this.Error = error;
        }
    }
}
