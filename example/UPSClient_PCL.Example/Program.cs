/*
 * Uses the library against the stand-in on this machine: start it first with
 * dotnet run --project stubs/UpsApiStandIn
 */
using System;
using System.Linq;
using System.Threading;
using UPSClient_PCL;
using UPSClient_PCL.Models;
using UPSClient_PCL.Models.OnlineTemplates;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Errors;
using UPSClient_PCL.src.Models;
using UPSClient_PCL.src.Models.Onboarding;

namespace UPSClient_PCL.Example
{
    public static class Program
    {
        private sealed class UserInformation : AbstractUserInformationProvider
        {
            public UserInformation(string email, string token, Guid trackingId)
            {
                this.UpsEmail = email;
                this.UpsToken = token;
                this.TrackingId = trackingId;
            }

            public override string Platform => OnboardingPlatforms.HppSite;
            public override bool UserIsLoggedIn => true;
            public override string UpsEmail { get; }
            public override string UpsToken { get; }
            public override Guid TrackingId { get; }
        }

        public static int Main(string[] args)
        {
            var email = args.Length > 0 ? args[0] : "you@example.test";
            var password = args.Length > 1 ? args[1] : "secret";
            var query = args.Length > 2 ? args[2] : "Construction";

            BravarenUrls.Initialize(false, isLocal: true);
            var apiUrl = BravarenUrls.UpsApiEndpoint;

            var accounts = new AccountClient(apiUrl);
            var signUp = accounts.SignUp(new SignUpRequest { Email = email, Password = password });
            Console.WriteLine($"sign-up: {(signUp?.Token != null ? "account created" : string.Join(" ", signUp?.Errors ?? new() { "null" }))}");
            var signIn = accounts.SignIn(new SignInRequest { Email = email, Password = password });
            Console.WriteLine($"sign-in: {signIn?.Email ?? "null"} {string.Join(" ", signIn?.Errors ?? new())}");
            if (signIn?.Token == null)
                return 1;
            var token = signIn.Token;

            var trial = accounts.StartTrial(new StartTrialRequest { Email = email, Token = token });
            Console.WriteLine($"trial: {trial?.Status.ToString() ?? "null"} {trial?.Message}");
            var subscription = new SubscriptionClient(apiUrl).GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token });
            Console.WriteLine(subscription == null
                ? "subscription: null"
                : $"subscription: {subscription.SubscriptionType}, trial {subscription.IsTrial}, {subscription.StartDate:yyyy-MM-dd} to {subscription.FinishDate:yyyy-MM-dd}");

            var memberEmail = "member." + email;
            try
            {
                var member = new TeamClient(apiUrl).AddNewTeamMember(new AddMemberRequest
                {
                    Email = email,
                    Token = token,
                    MemberInfo = new GetTeamMembersInfoResponse.TeamMemberInfo { Name = "Team Member", Email = memberEmail },
                });
                Console.WriteLine($"team member: {member?.Name ?? "null"} <{member?.Email}> {member?.GetRole()}");
            }
            catch (UpsApiException ex)
            {
                Console.WriteLine($"team member: {ex.Error.Message} {string.Join(" ", ex.Error.ErrorDetails)}");
            }

            var divisions = new DivisionsClient(apiUrl) { GetAuthEmail = () => email, GetAuthToken = () => token };
            try
            {
                var division = divisions.CreateDivision("Planning");
                Console.WriteLine($"division: {division?.Name ?? "null"} ({division?.Id})");
                if (division != null)
                    divisions.AssignMemberToDivision(memberEmail, division.Id);
            }
            catch (AggregateException ex)
            {
                Console.WriteLine($"division: {ex.InnerException.ToString().Trim()}");
            }
            foreach (var division in divisions.GetDivisionsForTeam() ?? new DivisionInformation[0])
            {
                Console.WriteLine($"  {division.Name}: {string.Join(", ", division.Members.Select(m => m.Email))}");
            }

            var templates = new OnlineTemplatesClient(BravarenUrls.LocalHost + "/onlinetemplatesservice/api")
                .Search(new SearchRequestModel { Query = query }).Result;
            Console.WriteLine($"templates for {query}: {(templates == null ? "null" : string.Join(", ", templates.Select(t => t.Name)))}");

            var tracking = new TrackingClient();
            var trackingId = tracking.GetAccountTrackingId(email, token);
            if (trackingId == Guid.Empty)
            {
                trackingId = Guid.NewGuid();
                tracking.LogAccountTrackingId(email, token, trackingId);
            }
            Console.WriteLine($"tracking id: {trackingId}");
            tracking.SetUserInformationProvider(new UserInformation(email, token, trackingId));
            tracking.TrackOnboardingEvent(OnboardingSteps.WelcomeToProjectPlan365, OnboardingEvents.Begin);
            // The event is sent in the background: give it a moment before the program ends.
            Thread.Sleep(1000);
            return 0;
        }
    }
}
