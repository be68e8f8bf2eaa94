/*
 * Migration request naming a team by id, sent with the app secret.
 */
using System;

namespace UPSClient_PCL.Models
{
    public class MigrateRequest
    {
        public int TeamId { get; set; }
        public String AppSecret { get; set; }
    }
}
