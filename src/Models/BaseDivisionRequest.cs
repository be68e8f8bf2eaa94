/*
 * Credentials every division request carries, and the error list every division response returns.
 */
using System;
using System.Collections.Generic;

namespace UPSClient_PCL.Models
{
    public class BaseDivisionRequest
    {
        public String Email { get; set; }

        public String Token { get; set; }

        public String AppSecret { get; set; }
    }

    public class BaseDivisionResponse
    {
        public enum ErrorTypes { Unauthorized, DivisionNameFormat, NotMemberOfATeam, DivisionNameAlreadyUsed, OtherErrors }
        /// <summary>
        /// Starts empty, so callers can test Count without a null check.
        /// </summary>
        public List<ErrorTypes> Errors { get; set; } = new List<ErrorTypes>();
    }
}
