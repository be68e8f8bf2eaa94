/*
 * Outcome of a migration: a success flag and an error text.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class MigrateResponse
    {
        public String Error { get; set; }
        public bool Success { get; set; }
    }
}
