/*
 * Stand-in for the vendor's web API, not a rebuild of it: the in-memory state that its replies are
 * computed from. Nothing here can pay: no subscription is ever more than a trial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UPSClient_PCL.Models;
using UPSClient_PCL.src.Models;
using UPSClient_PCL.src.Models.Tracking;

namespace UpsApiStandIn
{
    public class Account
    {
        public int Id { get; set; }
        public int TeamId { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
        public GetTeamMembersInfoResponse.TeamMemberInfo Info { get; set; }
        public DateTime? TrialStart { get; set; }
        public DateTime? TrialEnd => this.TrialStart?.AddDays(Store.TrialDays);
        public bool BusinessTrial { get; set; }
        public SetMoreDetailsRequest Details { get; set; }
        public string Drive365FolderId { get; set; }
        public Guid TrackingId { get; set; }
        public string MicrosoftStoreToken { get; set; }
        public string MicrosoftStoreId { get; set; }

        public string Email => this.Info.Email;
    }

    public class Division
    {
        public int Id { get; set; }
        public int TeamId { get; set; }
        public string Name { get; set; }
        public string FolderId { get; set; }
    }

    public class Share
    {
        public string FromEmail { get; set; }
        public string ToEmail { get; set; }
        public string ProjectLink { get; set; }
    }

    public class Invitation
    {
        public string InvitingUserEmail { get; set; }
        public string InvitedUserEmail { get; set; }
    }

    public class GenerateProjectRecord
    {
        public string SecurityToken { get; set; }
        public TrackGenerateProjectRequest Request { get; set; }
    }

    public class Store
    {
        public const string AppSecret = "YOUR_APP_SECRET";
        public const int TrialDays = 14;

        private int m_NextId = 1;

        public List<Account> Accounts { get; } = new List<Account>();
        public List<Division> Divisions { get; } = new List<Division>();
        public Dictionary<int, TemplateOptions> Settings { get; } = new Dictionary<int, TemplateOptions>();
        public List<Share> Shares { get; } = new List<Share>();
        public List<Invitation> Invitations { get; } = new List<Invitation>();
        public List<TrackOnboardingEventRequest> OnboardingEvents { get; } = new List<TrackOnboardingEventRequest>();
        public List<GenerateProjectRecord> GenerateProjectRequests { get; } = new List<GenerateProjectRecord>();

        public int NextId() => this.m_NextId++;

        public static string NewToken() => Guid.NewGuid().ToString("N");

        public Account Find(string email)
        {
            return this.Accounts.FirstOrDefault(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The account whose email and token both match, else null.
        /// </summary>
        public Account Auth(string email, string token)
        {
            var account = this.Find(email);
            return account != null && !string.IsNullOrEmpty(token) && account.Token == token ? account : null;
        }

        public Account AddAccount(string email, string password, int? teamId, GetTeamMembersInfoResponse.TeamMemberInfo info = null)
        {
            var account = new Account
            {
                Id = this.NextId(),
                Password = password,
                Info = info ?? new GetTeamMembersInfoResponse.TeamMemberInfo { Email = email, Name = email, Role = GetTeamMembersInfoResponse.Roles.Editor, IsAdmin = true },
            };
            account.Info.Email = email;
            account.Info.Password = null;
            account.Info.IsTeamOwner = teamId == null;
            account.TeamId = teamId ?? account.Id;
            this.Accounts.Add(account);
            return account;
        }

        public Account Owner(int teamId) => this.Accounts.First(a => a.Id == teamId);

        public IEnumerable<Account> Team(int teamId) => this.Accounts.Where(a => a.TeamId == teamId);

        public Account TeamMember(Account caller, string email)
        {
            var member = this.Find(email);
            return member != null && member.TeamId == caller.TeamId ? member : null;
        }

        public IEnumerable<Division> TeamDivisions(int teamId) => this.Divisions.Where(d => d.TeamId == teamId);

        public Division TeamDivision(Account caller, int divisionId) => this.TeamDivisions(caller.TeamId).FirstOrDefault(d => d.Id == divisionId);

        public IEnumerable<Account> DivisionMembers(Division division) => this.Team(division.TeamId).Where(a => a.Info.Divisions.Contains(division.Id));

        public bool DivisionNameUsed(int teamId, string name, int exceptId)
        {
            return this.TeamDivisions(teamId).Any(d => d.Id != exceptId && string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveDivisionFromMembers(Division division)
        {
            foreach (var member in this.DivisionMembers(division).ToList())
            {
                member.Info.Divisions = member.Info.Divisions.Where(id => id != division.Id).ToArray();
            }
        }
    }
}
