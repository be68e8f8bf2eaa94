/*
 * Builds the web portal and help-article addresses from one host and one service path, chosen once
 * at startup. Initialize picks the live or local host and the regular or beta path, then creates a
 * PortalUrls whose constructor appends a fixed suffix to that base for each page, and sets the API
 * endpoints the tracking client posts to. The results live
 * in static properties with private setters, so Initialize must run before any of them is read;
 * until then they are null. A later call replaces every value at once, while PortalUrls instances
 * already handed out keep their old addresses.
 */
namespace UPSClient_PCL.src
{
    public static class BravarenUrls
    {
        /// <summary>
        /// Used unless Initialize is asked for the local host; neither host constant ends in a
        /// slash, because the path is appended after one.
        /// </summary>
        public const string Host = "https://www.weldeza.com";
        public const string LocalHost = "http://localhost:1313";

        /// <summary>
        /// Second segment of every portal address: UpsPath for the regular service, UpsBetaPath
        /// when Initialize gets isBeta true.
        /// </summary>
        public const string UpsPath = "ups";
        public const string UpsBetaPath = "upsbeta";


        /// <summary>
        /// The article addresses are built from the host alone, without the ups or upsbeta segment,
        /// so they are the same for beta and regular builds.
        /// </summary>
        public static string MoreInfoTeamRoles { get; private set; }
        public static string MoreInfoSubscriptions { get; private set; }
        public static string MoreInfoBusinessPlan { get; private set; }

        /// <summary>
        /// The service's API under the same host and path as the portal, and the tracking
        /// service's events, which have one path for beta and regular builds.
        /// </summary>
        public static string UpsApiEndpoint { get; private set; }
        public static string HTrackApiEndpoint { get; private set; }

        /// <summary>
        /// Null until Initialize runs; code that keeps this reference will not see a later
        /// Initialize, which creates a new instance.
        /// </summary>
        public static PortalUrls Portal { get; private set; }

        /// <summary>
        /// Example: Initialize(isBeta: true, isLocal: true) gives Portal.BaseUrl = LocalHost +
        /// "/upsbeta" and Portal.SignIn = LocalHost + "/upsbeta/Account/SignIn"; with both flags
        /// false the base is Host + "/ups". Only isBeta has to be passed, since isLocal defaults to
        /// false.
        /// </summary>
        public static void Initialize(bool isBeta, bool isLocal = false)
        {
            var path = isBeta ? UpsBetaPath : UpsPath;
            var host = isLocal ? LocalHost : Host;

            // The base handed to PortalUrls has no trailing slash, which every suffix in its
            // constructor relies on.
            Portal = new PortalUrls($"{host}/{path}");

            MoreInfoTeamRoles = $"{host}/articles/standard-business-roles";
            MoreInfoSubscriptions = $"{host}/articles/purchase-standard-subscription";
            MoreInfoBusinessPlan = $"{host}/articles/purchase-business-subscription";

            UpsApiEndpoint = $"{host}/{path}/api";
            HTrackApiEndpoint = $"{host}/htrack/api";
        }

        /// <summary>
        /// Immutable set of portal page addresses: every field is readonly and is fixed in the
        /// constructor from one base address.
        /// </summary>
        public class PortalUrls
        {
            public readonly string BaseUrl;
            public readonly string SignIn;
            public readonly string SignUp;
            public readonly string Loading;
            public readonly string FewMoreDetails;
            public readonly string FewMoreDetailsLite;

            public readonly string ThirdPartySignIn_Apple;
            public readonly string ThirdPartySignIn_Google;
            public readonly string ThirdPartySignIn_GoogleFromApps;
            public readonly string ThirdPartySignIn_Microsoft;
            public readonly string ThirdPartySignIn_LinkedIn;
            public readonly string ThirdPartySignIn_EnterEmail;

            public readonly string AddNewPeople;
            public readonly string AddNewTeamMember;
            public readonly string TeamMembers;
            public readonly string AccountTeamMembers;
            public readonly string ForgotPassword;

            public readonly string PurchaseStandard;
            public readonly string PurchaseBusiness;
            public readonly string RenewStandard;
            public readonly string RenewBusiness;
            public readonly string ThankYouPurchase;
            public readonly string OrderRejected;
            public readonly string PlaceOrder;
            public readonly string PurchaseOptions;

            public readonly string UpgradeToBusiness;
            public readonly string CancelSubscription;
            public readonly string SubscriptionCanceled;

            public readonly string ChangePassword;
            public readonly string PasswordWasChanged;

            public readonly string Billing;
            public readonly string EditPaymentInformation;
            public readonly string SavePaymentInformation;

            public readonly string OptionsForStartTrial;
            public readonly string PaymentInfoForTrial;
            public readonly string StartTrial;
            public readonly string Home;

            public readonly string AddSubscriptionsWhileInTrialPurchase;
            public readonly string AddSubscriptionsWhileInTrialAutocompleted;
            public readonly string AddSubscriptionsWhileInTrial;
            public readonly string UpgradeToBusinessWhileInTrialAutocompleted;
            public readonly string UpgradeToBusinessWhileInTrial;
            public readonly string KeepAutoRenew;
            public readonly string StopAutomaticRenewalFromApp;
            public readonly string StopAutomaticRenewalReasonFromApp;

            public readonly string RequestDeleteAccountFromApp;
            public readonly string KeepAccount;
            public readonly string ResponseDeleteAccountRequest;
            public readonly string SuccessProcessDeleteAccountRequest;

            /// <summary>
            /// baseUrl is expected without a trailing slash, because every suffix below starts with
            /// one; a base ending in "/" would yield addresses containing "//". Each field depends
            /// only on baseUrl, so the order of the assignments does not matter.
            /// </summary>
            public PortalUrls(string baseUrl)
            {
                this.BaseUrl = baseUrl;
                this.SignIn = baseUrl + "/Account/SignIn";
                this.SignUp = baseUrl + "/Account/SignUp";
                this.Loading = baseUrl + "/Account/Loading";
                this.FewMoreDetails = baseUrl + "/FewMoreDetails";
                this.ThirdPartySignIn_Apple = baseUrl + "/ThirdPartySignIn/Apple";
                this.ThirdPartySignIn_Google = baseUrl + "/ThirdPartySignIn/Google";
                this.ThirdPartySignIn_GoogleFromApps = baseUrl + "/ThirdPartySignIn/GoogleFromApps";
                this.ThirdPartySignIn_Microsoft = baseUrl + "/ThirdPartySignIn/Microsoft";
                this.ThirdPartySignIn_LinkedIn = baseUrl + "/ThirdPartySignIn/LinkedIn";
                this.ThirdPartySignIn_EnterEmail = baseUrl + "/ThirdPartySignIn/EnterEmail";
                this.AddNewPeople = baseUrl + "/AddNewPeople";
                this.AddNewTeamMember = baseUrl + "/AddNewTeamMember";
                this.TeamMembers = baseUrl + "/TeamMembers";
                // Differs from TeamMembers above: this address sits under /Account, the other at
                // the portal root.
                this.AccountTeamMembers = baseUrl + "/Account/TeamMembers";
                this.ForgotPassword = baseUrl + "/Account/ForgotPassword";
                this.PurchaseStandard = baseUrl + "/Purchase/Standard";
                this.PurchaseBusiness = baseUrl + "/Purchase/Business";
                this.RenewStandard = baseUrl + "/Purchase/RenewStandard";
                this.RenewBusiness = baseUrl + "/Purchase/RenewBusiness";
                // Field name and address differ: ThankYouPurchase maps to /ThankYou.
                this.ThankYouPurchase = baseUrl + "/ThankYou";
                this.OrderRejected = baseUrl + "/OrderRejected";
                this.PlaceOrder = baseUrl + "/PlaceOrder";
                this.PurchaseOptions = baseUrl + "/Purchase/Options";

                // UpgradeToBusiness lives under /Purchase, whereas UpgradeToBusinessWhileInTrial
                // further down points at the root-level /UpgradeToBusiness page.
                this.UpgradeToBusiness = baseUrl + "/Purchase/UpgradeToBusiness";
                // Some addresses carry a FromApp suffix that the field name lacks:
                // CancelSubscription maps to /CancelSubscriptionFromApp and ChangePassword to
                // /Account/ChangePasswordFromApp.
                this.CancelSubscription = baseUrl + "/CancelSubscriptionFromApp";
                this.SubscriptionCanceled = baseUrl + "/SubscriptionCanceled";

                this.ChangePassword = baseUrl + "/Account/ChangePasswordFromApp";
                this.PasswordWasChanged = baseUrl + "/Account/PasswordWasChanged";

                this.Billing = baseUrl + "/Billing";
                this.EditPaymentInformation = baseUrl + "/Billing/EditPaymentInformation";
                this.SavePaymentInformation = baseUrl + "/Billing/SavePaymentInformation";

                this.OptionsForStartTrial = baseUrl + "/Account/OptionsForStartTrial";
                this.PaymentInfoForTrial = baseUrl + "/Account/PaymentInfoForTrial";
                this.StartTrial = baseUrl + "/Account/StartTrial";
                this.Home = baseUrl + "/Account/Home";

                // Three trial-time subscription addresses: the Purchase one under /Purchase, the
                // other two at the portal root.
                this.AddSubscriptionsWhileInTrialPurchase = baseUrl + "/Purchase/AddSubscriptionsWhileInTrial";
                this.AddSubscriptionsWhileInTrialAutocompleted = baseUrl + "/AddSubscriptionsWhileInTrialAutocompleted";
                this.AddSubscriptionsWhileInTrial = baseUrl + "/AddSubscriptionsWhileInTrial";

                this.UpgradeToBusinessWhileInTrialAutocompleted = baseUrl + "/UpgradeToBusinessAutocompleted";
                this.UpgradeToBusinessWhileInTrial = baseUrl + "/UpgradeToBusiness";

                this.KeepAutoRenew = baseUrl + "/KeepAutoRenew";
                this.StopAutomaticRenewalFromApp = baseUrl + "/StopAutomaticRenewalFromApp";
                this.StopAutomaticRenewalReasonFromApp = baseUrl + "/StopAutomaticRenewalReasonFromApp";

                this.FewMoreDetailsLite = baseUrl + "/FewMoreDetailsLite";

                this.RequestDeleteAccountFromApp = baseUrl + "/RequestDeleteAccountFromApp";
                this.ResponseDeleteAccountRequest = baseUrl + "/ResponseDeleteAccountRequest";
                this.SuccessProcessDeleteAccountRequest = baseUrl + "/SuccessProcessDeleteAccountRequest";
                this.KeepAccount = baseUrl + "/KeepAccount";
            }
        }
    }
}
