using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UPSClient_PCL
{
    public class SubscriptionResponse
    {
        public string SubscriptionType { get; set; }
        public string SubscriptionStatus { get; set; }
        public bool IsTrial { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? FinishDate { get; set; }
        public Nullable<int> OrganizationId { get; set; }
        public bool IsInAnOrganization { get; set; }
        public string OrganizationName { get; set; }
        public string Drive365OrganizationFolderId { get; set; }
        public bool IsOrgEditor { get; set; }
        public string Role { get; set; }

        /// <summary>
        /// If NOT NULL then the trial is a Business Trial.
        /// - If TRUE  : when client purchased, the currently running trial was business trial.
        /// - If FALSE : when client purchased, the currently running trial was standard trial.
        /// </summary>
        public Nullable<bool> BussinesTrialWhilePurchased { get; set; }

        /// <summary>
        /// null                    : Dynamics 365 (Purchased from UPS), iOS, Mac, Web.
        /// Dynamics 365            : Dynamics 365 (Purchased from D365)
        /// PayPal Billing          : PayPal,
        /// PayPal IPN              : PayPal,
        /// PayPal Web Checkout     : PayPal,
        /// Microsoft Store - app   :
        ///     * Windows 8.1 app - download from Microsoft Store,
        ///     * Windows 10 app - download from Microsoft Store,
        ///     * Purchased from web from Microsoft Store,
        /// Microsoft Store - Web   & Web - SL card    : Web
        /// </summary>
        public string FromStore { get; set; }

        #region Team

        /// <summary>
        /// If you access the team info as a team member this will be empty.
        /// This is only for team owner
        /// </summary>
        public List<TeamMember> TeamMembers { get; set; }

        /// <summary>
        /// Is the current user an editor
        /// </summary>
        public bool IsTeamOwner { get; set; }

        public string TeamType { get; set; }

        #endregion

        public AccountDetails AccountDetails { get; set; }

        [JsonProperty(PropertyName = "QtyPmo")]
        public int QtyPurchased { get; set; }

        public int QtyAssigned { get { return TeamMembers == null ? 0 : TeamMembers.Count(t => t.Role == "Editor"); } }
        public int QtyAvailable
        {
            get
            {
                var qty = QtyPurchased - QtyAssigned;
                if (qty <= 0)
                    return 0;
                return qty;
            }
        }

        /// <summary>
        /// If FALSE empty id, empty email, name. If FALSE then can NOT access the info.
        /// </summary>
        public bool IsAdmin { get; set; }
        public bool IsAutoRenewEnabled { get; set; }
        public bool HasBillingProfile { get; set; }
        public bool IsInAutoRenewableTrial { get; set; }
        public bool IsTrialNotStarted { get; set; }
        public bool CreditCardRequired { get; set; }
        public DivisionInformation[] Divisions { get; set; } = new DivisionInformation[0];

        public class TeamMember
        {
            public TeamMember() { }

            public TeamMember(string name, string email, string role = "Read Only")
            {
                this.Name = name;
                this.Email = email;
                this.Role = role;
            }

            public string Name { get; set; }
            public string Email { get; set; }
            public string Role { get; set; }
        }
    }

    public class AccountDetails
    {
        public string CompanySize { get; set; }
        public string Industry { get; set; }
    }

    public class DivisionInformation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string FolderId { get; set; }
        public DivisionMemberInfo[] Members { get; set; } = new DivisionMemberInfo[0];
        public override string ToString() => this.Name;

        public class DivisionMemberInfo
        {
            public string Name { get; set; }
            public string Email { get; set; }
        }
    }
}
