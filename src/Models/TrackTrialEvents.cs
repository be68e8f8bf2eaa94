namespace UPSClient_PCL.src.Models
{
    public  class TrackTrialEvents
    {
        public static string CreateAccount = "CreateAccount";
        
        public static string SignIn = "SignIn";
        public static string SuccessfulStartTrial = "SuccessfulStartTrial";
        
        public static string ClickOnStartTrial = "ClickOnStartTrial";
        
        public static string WhyUpgradeLearnMore =  "WhyUpgradeLearnMore";
        public static string WhyUpgradeStartTrial =  "WhyUpgradeStartTrial";
        public static string WhyUpgradeOpen =  "WhyUpgradeOpen";
        
        public static string SuccessfulAppRefocus =  "SuccessfulAppRefocus";
        public static string CreateAccountPageView = "CreateAccountPageView";
        public static string SignInPageView = "SignInPageView";
        
        public static string PaymentPageView="PaymentPageView";
        
        /// <summary>
        /// Server side error from Authorize.net API
        /// </summary>
        public static string FailedTransactionAuthorizeNetServer = "FailedTransactionAuthorizeNetServer";
        
        /// <summary>
        /// Error from the Authorize.net library
        /// </summary>
        public static string FailedTransactionAuthorizeNetClient = "FailedTransactionAuthorizeNetClient";

        /// <summary>
        /// Connection or other issues while starting the trial
        /// </summary>
        public static string FailedTransactionClient = "FailedTransactionClient";

        /// <summary>
        /// BRAVAREN API request failure, hotp call, token refresh error
        /// </summary>
        public static string FailedTransactionUPS = "FailedTransactionUPS";

        /// <summary>
        /// Trial already exists for this user
        /// </summary>
        public static string FailedTransactionTrialAlreadyStarted = "FailedTransactionTrialAlreadyStarted";

        /// <summary>
        /// Error from the Stripe Api
        /// </summary>
        public static string FailedTransactionStripe = "FailedTransactionStripe";
        
        /// <summary>
        /// Error from the Stripe Api
        /// </summary>
        public static string FailedTransactionStripeOrderRejected = "FailedTransactionStripeOrderRejected";
        
        
        /// <summary>
        /// Error from the Stripe Api
        /// </summary>
        public static string FailedTransactionStripeUPS = "FailedTransactionStripeUPS";

        public static string UPSActivateClick = "UPSActivateClick";
        public static string UPSStartTrialClick = "UPSStartTrialClick";
        public static string TrialAlreadyStarted = "TrialAlreadyStarted";

        
    }
}
