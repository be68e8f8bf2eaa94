/*
 * Exception carrying division error codes. The constructor copies them into an array, so later
 * changes to the source sequence do not affect it, and a null sequence throws from ToArray.
 * ToString writes one line per DivisionNameAlreadyUsed entry and skips other codes, so it can
 * return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UPSClient_PCL.Models;

namespace UPSClient_PCL.src.Models.Divisions
{
    public class DivisionApiException : Exception
    {
        public BaseDivisionResponse.ErrorTypes[] Errors { get; private set; }

        public DivisionApiException(IEnumerable<BaseDivisionResponse.ErrorTypes> errors)
        {
            this.Errors = errors.ToArray();
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            foreach (var error in this.Errors)
            {
                if (error == BaseDivisionResponse.ErrorTypes.DivisionNameAlreadyUsed)
                {
                    stringBuilder.AppendLine("Division Name already used!");
                }
            }

            return stringBuilder.ToString();
        }
    }
}
