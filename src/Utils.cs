/*
 * Builds the links a user follows to buy or renew, from URL strings kept in static fields.
 * Initalize rewrites those fields for the beta or live site. Every later GetPurchaseUrl call, from
 * any caller, reads whichever set was written last. GetPurchaseUrl picks buy or renew from the
 * subscription. The private builders then pick a project-plan or viewer target and, for renewals,
 * append the email.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace UPSClient_PCL
{
    public class Utils
    {
        private static string BaseUrl = "https://www.scheduling.example/ups/";
        private static string PurchaseUrl = "https://www.scheduling.example/purchase";
        private static string RenewUrl = "https://www.scheduling.example/ups/Purchase/Renew";
        private static string PurchaseViewerPage = "Purchase/PurchaseAdvancedViewer";
        private static string RenewViewerPage = "Purchase/RenewAdvancedViewer";

        /// <summary>
        /// Overwrites the shared base, purchase and renew URLs. The viewer page paths are not
        /// touched, so they are always joined onto whichever base is current.
        /// </summary>
        public static void Initalize(bool isBeta = false)
        {
            if (isBeta)
            {
                Utils.BaseUrl = "https://www.scheduling.example/upsbeta/";
                Utils.PurchaseUrl = "https://www.scheduling.example/purchase/";
                Utils.RenewUrl = "https://www.scheduling.example/upsbeta/Purchase/Renew";
            }
            else
            {
                Utils.BaseUrl = "https://www.scheduling.example/ups/";
                Utils.PurchaseUrl = "https://www.scheduling.example/purchase/" ;
                Utils.RenewUrl = "https://www.scheduling.example/ups/Purchase/Renew";

            }
        }

        // Returns the purchase form url from PPS/UPS
        public static string GetPurchaseUrl(SubscriptionResponse subscription, string email, bool isProjectPlan)
        {
            // A null subscription counts as a trial, so callers without subscription data get the
            // buy link.
            if (subscription == null || subscription.IsTrial)
                return GetBuyPurchaseUrl(email, isProjectPlan);
            return GetRenewPurchaseUrl(email, isProjectPlan);
        }

        // Returns the renew form url from PPS/UPS
        private static string GetRenewPurchaseUrl(string email, bool isProjectPlan)
        {
            if (isProjectPlan)
              return $"{Utils.RenewUrl}?email={(email ?? "")}";
            // This join relies on BaseUrl ending in a slash, as all its assigned values do. With
            // no email the query keeps an empty value, ending in ?email= with nothing after it.
            return $"{Utils.BaseUrl+Utils.RenewViewerPage}?email={(email ?? "")}";
        }

        // Returns the buy form url from PPS/UPS
        private static string GetBuyPurchaseUrl(string email, bool isProjectPlan)
        {
            if (isProjectPlan)
              return $"{Utils.PurchaseUrl}";
            // The viewer store link is fixed and does not follow Initalize.
            return $"https://www.viewer-store.example/purchase/";
        }
    }
}
