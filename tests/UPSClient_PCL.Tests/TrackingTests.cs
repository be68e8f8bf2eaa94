using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UPSClient_PCL.Models.OnlineTemplates;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Models.Onboarding;
using UPSClient_PCL.src.Models.Tracking;
using Xunit;

namespace UPSClient_PCL.Tests
{
    public class TrackingTests : StandInTests
    {
        public TrackingTests(StandInFixture fixture) : base(fixture)
        {
        }

        private sealed class UserInformation : AbstractUserInformationProvider
        {
            public override string Platform => OnboardingPlatforms.HppSite;
            public override bool UserIsLoggedIn => this.UpsToken != null;
            public override string UpsEmail { get; }
            public override string UpsToken { get; }
            public override Guid TrackingId { get; }

            public UserInformation(string email, string token, Guid trackingId)
            {
                this.UpsEmail = email;
                this.UpsToken = token;
                this.TrackingId = trackingId;
            }
        }

        [Fact]
        public async Task TrackingIdIsEmptyUntilLoggedInEveryForm()
        {
            var (email, token) = SignUp();
            var client = new TrackingClient();

            Assert.Equal(Guid.Empty, await client.GetAccountTrackingIdAsync(email, token));
            await Assert.ThrowsAsync<Exception>(() => client.GetAccountTrackingIdAsync(email, token, new CancellationToken(true)));
            var first = Guid.NewGuid();
            await client.LogAccountTrackingIdAsync(email, token, first);
            var read = Guid.Empty;
            Assert.True(UiThread.Returns(() => read = client.GetAccountTrackingId(email, token)));
            Assert.Equal(first, read);

            var second = Guid.NewGuid();
            Assert.True(UiThread.Returns(() => client.LogAccountTrackingId(email, token, second)));
            Assert.Equal(second, client.GetAccountTrackingIdSync(email, token));
            var third = Guid.NewGuid();
            client.LogAccountTrackingIdSync(email, token, third);

            var accountId = new SubscriptionClient(ApiUrl).GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token }).OrganizationId.Value;
            Assert.Equal(third, await client.GetAccountTrackingIdByAccountItAsync(accountId, token));
            await Assert.ThrowsAsync<Exception>(() => client.GetAccountTrackingIdByAccountItAsync(accountId, "bad"));
        }

        [Fact]
        public void OnboardingEventsGoThroughTheProviderByUserOrTrackingId()
        {
            var (email, token) = SignUp();
            var anonymous = Guid.NewGuid();
            var client = new TrackingClient();
            var parameters = new Dictionary<string, string> { ["Source"] = "Test" };

            client.SetUserInformationProvider(new UserInformation(email, token, Guid.Empty));
            client.TrackOnboardingEvent(OnboardingSteps.CreateNewProject, OnboardingEvents.ClickCreateBlankProject, parameters);
            var signedIn = this.WaitFor(s => s.OnboardingEvents.FirstOrDefault(e => e.Email == email));
            Assert.Equal(OnboardingPlatforms.HppSite, signedIn.Platform);
            Assert.Equal("CreateNewProject", signedIn.Step);
            Assert.Equal(OnboardingEvents.ClickCreateBlankProject, signedIn.EventName);
            Assert.Equal("Test", signedIn.Parameters["Source"]);

            client.SetUserInformationProvider(new UserInformation(null, null, anonymous));
            client.TrackOnboardingEvent(OnboardingSteps.Generic, OnboardingEvents.Begin);
            var byTrackingId = this.WaitFor(s => s.OnboardingEvents.FirstOrDefault(e => e.TrackingId == anonymous));
            Assert.Null(byTrackingId.Email);
            Assert.Equal(OnboardingEvents.Begin, byTrackingId.EventName);
        }

        [Fact]
        public async Task OnboardingEventsAndGenerateRequestsAreRecorded()
        {
            var (email, token) = SignUp();
            var trackingId = Guid.NewGuid();
            var client = new TrackingClient();

            client.TrackOnboardingEvent(email, token, OnboardingPlatforms.PvStore, OnboardingSteps.CreateWithErix, OnboardingEvents.ClickGenerateProject);
            Assert.NotNull(this.WaitFor(s => s.OnboardingEvents.FirstOrDefault(e => e.Email == email && e.Platform == OnboardingPlatforms.PvStore)));
            client.TrackOnboardingEvent(trackingId, OnboardingPlatforms.PvSite, OnboardingSteps.None, OnboardingEvents.ClickSkip);
            Assert.NotNull(this.WaitFor(s => s.OnboardingEvents.FirstOrDefault(e => e.TrackingId == trackingId && e.EventName == OnboardingEvents.ClickSkip)));
            await client.TrackOnboardingEventAsync(trackingId, OnboardingPlatforms.PvSite, OnboardingSteps.None, OnboardingEvents.DismissDialog);
            Assert.NotNull(this.WaitFor(s => s.OnboardingEvents.FirstOrDefault(e => e.TrackingId == trackingId && e.EventName == OnboardingEvents.DismissDialog)));

            await client.TrackGenerateProjectRequestAsync(new TrackGenerateProjectRequest { Email = email, Token = token, ProjectName = "Move", InputTokens = 12 }, "sts-1");
            var recorded = this.WaitFor(s => s.GenerateProjectRequests.FirstOrDefault(r => r.Request.Email == email));
            Assert.Equal("sts-1", recorded.SecurityToken);
            Assert.Equal("Move", recorded.Request.ProjectName);
            Assert.Equal(12, recorded.Request.InputTokens);
        }

        [Fact]
        public async Task TemplatesAreFoundByNameOrDescriptionWithAnImage()
        {
            var client = new OnlineTemplatesClient(BravarenUrls.LocalHost + "/onlinetemplatesservice/api");

            var found = await client.Search(new SearchRequestModel { Query = "CONSTRUCTION", Priority = 1 });
            Assert.Equal(new[] { "Construction Schedule", "Event Planning" }, found.Select(t => t.Name));
            Assert.Empty(await client.Search(new SearchRequestModel { Query = "submarine" }));

            using var image = await client.DownloadImage(found[0].ImageUrl);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image.ToArray().Take(4));
        }

        [Fact]
        public void KitIsFoundByAppCode()
        {
            var client = new KitsLandingPagesClient();
            Assert.Equal("https://localhost/kits/hpp", client.GetStableKit(BravarenUrls.LocalHost + "/kitmanagement/api/kits/HPP").LandingPage);
            Assert.Null(client.GetStableKit(BravarenUrls.LocalHost + "/kitmanagement/api/kits/NOPE"));
        }
    }
}
