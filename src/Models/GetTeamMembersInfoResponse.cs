/*
 * Carries a team's divisions and members, and gives the member type the copying, comparison and
 * role text used when editing members. Clone goes through the copy constructor. SameValues
 * compares every copied field except IsTeamOwner, so a clone and its source compare equal until
 * one of them is edited.
 */
using System;
using System.Linq;

namespace UPSClient_PCL.Models
{
    public class GetTeamMembersInfoResponse
    {
        /// <summary>
        /// Json.NET sends these enums as their positions, so reordering their members changes the
        /// values sent.
        /// </summary>
        public enum Roles { ReadOnly, Editor, }
        public enum ScheduleTypes { FullTime, PartTime, Custom }

        public class TeamMemberInfo
        {
            public String Name { get; set; } = "";
            public String Email { get; set; } = "";
            public String Password { get; set; }
            public Roles Role { get; set; }
            public bool IsTeamOwner { get; set; }
            public bool IsAdmin { get; set; }
            public int[] Divisions { get; set; } = { };
            public ScheduleTypes ScheduleType { get; set; }
            public int HoursSun { get; set; }
            /// <summary>
            /// Weekday hours default to 8 and weekend hours to 0, a 40-hour week.
            /// </summary>
            public int HoursMon { get; set; } = 8;
            public int HoursTue { get; set; } = 8;
            public int HoursWed { get; set; } = 8;
            public int HoursThu { get; set; } = 8;
            public int HoursFri { get; set; } = 8;
            public int HoursSat { get; set; }

            public TeamMemberInfo(){}
            /// <summary>
            /// Copies every field except Password. tm.Divisions must not be null, and ToArray gives
            /// the copy its own array, so editing one member's divisions leaves the other's alone.
            /// </summary>
            public TeamMemberInfo(TeamMemberInfo tm){
                Name = tm.Name;
                Email = tm.Email;
                Role = tm.Role;
                IsTeamOwner = tm.IsTeamOwner;
                IsAdmin = tm.IsAdmin;
                Divisions = tm.Divisions.ToArray();
                ScheduleType = tm.ScheduleType;
                HoursSun = tm.HoursSun;
                HoursMon = tm.HoursMon;
                HoursTue = tm.HoursTue;
                HoursWed = tm.HoursWed;
                HoursThu = tm.HoursThu;
                HoursFri = tm.HoursFri;
                HoursSat = tm.HoursSat;
            }

            public string GetRole()
            {
                // Any role other than Editor, including an undefined value, reads as Read Only.
                if (Role == Roles.Editor)
                {
                    return "Editor";
                }

                return "Read Only";
            }

            public bool SameValues(TeamMemberInfo info)
            {
                // Password and IsTeamOwner are ignored. Divisions match when both are null or when
                // they hold the same items in the same order, so [1,2] against [2,1] is false.
                // info must not be null.
                return Email == info.Email &&
                Name == info.Name &&
                Role == info.Role &&
                IsAdmin == info.IsAdmin &&
                (Divisions == info.Divisions || (Divisions != null && info.Divisions != null && Divisions.SequenceEqual(info.Divisions))) &&
                ScheduleType == info.ScheduleType &&
                HoursSun == info.HoursSun &&
                HoursMon == info.HoursMon &&
                HoursTue == info.HoursTue &&
                HoursWed == info.HoursWed &&
                HoursThu == info.HoursThu &&
                HoursFri == info.HoursFri &&
                HoursSat == info.HoursSat;
            }

            public TeamMemberInfo Clone()
            {
                return new TeamMemberInfo(this);
            }
        }

        public class DivisionInfoShort
        {
            public int Id { get; set; }
            public string FolderId { get; set; }
            public string Name { get; set; }

            public DivisionInfoShort() { }
            public DivisionInfoShort(DivisionInformation divInfo) {
                Id = divInfo.Id;
                FolderId = divInfo.FolderId;
                Name = divInfo.Name;
            }
        }
 

        /// <summary>
        /// Both arrays start empty, so a reply missing them yields empty arrays rather than null.
        /// </summary>
        public DivisionInfoShort[] Divisions { get; set; } = new DivisionInfoShort[] { };
        public TeamMemberInfo[] Members { get; set; } = new TeamMemberInfo[] { };
    }
}
