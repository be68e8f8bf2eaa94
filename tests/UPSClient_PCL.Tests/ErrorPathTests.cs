using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UPSClient_PCL.Models;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Errors;
using UPSClient_PCL.src.Models.Divisions;
using UPSClient_PCL.src.Models.Onboarding;
using Xunit;
using TeamMemberInfo = UPSClient_PCL.Models.GetTeamMembersInfoResponse.TeamMemberInfo;

namespace UPSClient_PCL.Tests
{
    public class ErrorPathTests : StandInTests
    {
        public ErrorPathTests(StandInFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public async Task BadTokenGivesNullFalseOrAnException()
        {
            var (email, _) = SignUp();
            const string bad = "not-the-token";

            Assert.Null(new AccountClient(ApiUrl).StartTrial(new StartTrialRequest { Email = email, Token = bad }));
            Assert.Null(new SubscriptionClient(ApiUrl).GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = bad }));
            Assert.Null(await new SubscriptionClient(ApiUrl).GetMicrosoftStoreTokenFromUps(email, bad));
            Assert.Null(new GlobalClient(ApiUrl).GetSettings(new SettingsRequest { Email = email, Token = bad }));
            Assert.Null(new TeamClient(ApiUrl).GetTeam(new GetTeamMembersInfoRequest { Email = email, Token = bad }));
            Assert.Null(new MembersClient(ApiUrl).GetOrganizationMembers(new MembersRequest { Email = email, Token = bad }));
            Assert.False(new ShareClient(ApiUrl).IsFileSharedWith(email, bad, "F-1", "a@x.test"));
            var exception = await Assert.ThrowsAsync<Exception>(() => new TrackingClient().GetAccountTrackingIdAsync(email, bad));
            Assert.StartsWith("Error fetching user tracking ID", exception.Message);
        }

        [Fact]
        public async Task TeamErrorsCarryTheErrorBody()
        {
            var (email, token) = SignUp();
            var client = new TeamClient(ApiUrl);

            var used = Assert.Throws<UpsApiException>(() => client.AddNewTeamMember(new AddMemberRequest { Email = email, Token = token, MemberInfo = new TeamMemberInfo { Email = email } }));
            Assert.Equal("The email is already used.", used.Error.Message);
            Assert.Equal(new[] { email }, used.Error.ErrorDetails);
            Assert.Throws<UpsApiException>(() => client.AddNewTeamMember(new AddMemberRequest { Email = email, Token = token, MemberInfo = new TeamMemberInfo { Email = "" } }));

            var unknown = new TeamMemberInfo { Email = "nobody@x.test" };
            Assert.Throws<UpsApiException>(() => client.UpdateTeamMember(new UpdateTeamMemberRequest { Email = email, Token = token, TeamMemberInfo = unknown }));
            Assert.Throws<UpsApiException>(() => client.ResetMemberPassword(new ResetMemberPasswordRequest { Email = email, Token = token, TeamMemberInfo = unknown }));
            var removed = Assert.Throws<UpsApiException>(() => client.RemoveTeamMember(new RemoveTeamMemberRequest { Email = email, Token = token, MemberEmail = "nobody@x.test" }));
            Assert.Equal(new[] { "nobody@x.test" }, removed.Error.ErrorDetails);
            Assert.Null(await client.ResetMemberPasswordAsync(new ResetMemberPasswordRequest { Email = email, Token = token, TeamMemberInfo = unknown }));
        }

        [Fact]
        public async Task DivisionErrorsComeAsDivisionApiException()
        {
            var (email, token) = SignUp();
            var client = new DivisionsClient(ApiUrl + "/") { GetAuthEmail = () => email, GetAuthToken = () => token };
            client.CreateDivision("Ops");

            var used = await Assert.ThrowsAsync<DivisionApiException>(() => client.CreateDivisionAsync("ops"));
            Assert.Equal(new[] { BaseDivisionResponse.ErrorTypes.DivisionNameAlreadyUsed }, used.Errors);
            var empty = await Assert.ThrowsAsync<DivisionApiException>(() => client.CreateDivisionAsync(" "));
            Assert.Equal(new[] { BaseDivisionResponse.ErrorTypes.DivisionNameFormat }, empty.Errors);
            Assert.Throws<DivisionApiException>(() => client.SetMembers(-1, new[] { email }));
            var nowhere = new DivisionsClient(BravarenUrls.LocalHost + "/nowhere/") { GetAuthEmail = () => email, GetAuthToken = () => token };
            await Assert.ThrowsAsync<HttpRequestException>(() => nowhere.RemoveDivisionAsync(1, RemoveDivisionRequest.FilesActions.MoveToRoot));
            Assert.Throws<HttpRequestException>(() => nowhere.SetMembers(1, new[] { email }));

            client.GetAuthToken = () => "bad";
            var unauthorized = await Assert.ThrowsAsync<DivisionApiException>(() => client.CreateDivisionAsync("Sales"));
            Assert.Equal(new[] { BaseDivisionResponse.ErrorTypes.Unauthorized }, unauthorized.Errors);

            client.GetAuthToken = null;
            await Assert.ThrowsAsync<InvalidOperationException>(() => client.CreateDivisionAsync("Sales"));
        }

        [Fact]
        public async Task TrackingChecksItsInputs()
        {
            var (email, token) = SignUp();
            var client = new TrackingClient();

            Assert.Throws<ArgumentException>(() => client.GetAccountTrackingIdSync("", token));
            await Assert.ThrowsAsync<ArgumentException>(() => client.LogAccountTrackingIdAsync(email, " ", Guid.NewGuid()));

            client.TrackOnboardingEvent(OnboardingSteps.Generic, OnboardingEvents.Begin);
            await client.TrackOnboardingEventAsync(email, token, OnboardingPlatforms.HppSite, OnboardingSteps.Generic, "");
            client.TrackOnboardingEvent(email, token, OnboardingPlatforms.HppSite, OnboardingSteps.Generic, null);
            await client.TrackOnboardingEventAsync(email, token, OnboardingPlatforms.HppSite, OnboardingSteps.Generic, OnboardingEvents.ClickSaveNow);
            lock (this.Fixture.Store)
            {
                Assert.Equal(OnboardingEvents.ClickSaveNow, this.Fixture.Store.OnboardingEvents.Single(e => e.Email == email).EventName);
            }
        }
    }
}
