using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UPSClient_PCL.Models;
using UPSClient_PCL.src.Models;
using UPSWebSite.Api.Models;
using Xunit;

namespace UPSClient_PCL.Tests
{
    public class AccountTests : StandInTests
    {
        public AccountTests(StandInFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void SignUpThenSignIn()
        {
            var client = new AccountClient(ApiUrl);
            var (email, token) = SignUp("pw1");

            Assert.NotEmpty(token);
            Assert.Equal(new[] { "The email is already used." }, client.SignUp(new SignUpRequest { Email = email, Password = "pw2" }).Errors);
            Assert.Null(client.SignUp(new SignUpRequest { Email = "", Password = "" }).Token);

            var signedIn = client.SignIn(new SignInRequest { Email = email, Password = "pw1" });
            Assert.Equal(token, signedIn.Token);
            var refused = client.SignIn(new SignInRequest { Email = email, Password = "pw2" });
            Assert.Null(refused.Token);
            Assert.NotEmpty(refused.Errors);
        }

        [Fact]
        public void TrialStartsOnceAndShowsInTheSubscription()
        {
            var (email, token) = SignUp();
            var subscriptions = new SubscriptionClient(ApiUrl);
            Assert.True(subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token }).IsTrialNotStarted);

            var accounts = new AccountClient(ApiUrl);
            Assert.Equal(StartTrialStatus.TrialStarted, accounts.StartTrial(new StartTrialRequest { Email = email, Token = token }).Status);
            Assert.Equal(StartTrialStatus.TrialAlreadyStarted, accounts.StartTrial(new StartTrialRequest { Email = email, Token = token }).Status);

            var info = subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token });
            Assert.True(info.IsTrial);
            Assert.False(info.IsTrialNotStarted);
            Assert.Equal("Standard", info.SubscriptionType);
            Assert.Equal(14, (info.FinishDate.Value - info.StartDate.Value).TotalDays);
            Assert.True(info.IsTeamOwner);
            Assert.Equal(0, info.QtyPurchased);
            Assert.Equal(email, info.TeamMembers.Single().Email);
        }

        [Fact]
        public void BusinessTrialsFollowTheStandardTrial()
        {
            var (email, token) = SignUp();
            var accounts = new AccountClient(ApiUrl);
            var subscriptions = new SubscriptionClient(ApiUrl);

            Assert.False(accounts.StartBusinessTrialFromStandardTrial(new StartBusinessTrialFromStandardTrialRequest { Email = email, Token = token }));
            Assert.False(accounts.CancelBusinessTrial(new BusinessTrialRequest { Email = email, Token = token }));
            accounts.StartTrial(new StartTrialRequest { Email = email, Token = token });
            Assert.False(accounts.StartBusinessTrial(new BusinessTrialRequest { Email = email, Token = token }));
            Assert.True(accounts.StartBusinessTrialFromStandardTrial(new StartBusinessTrialFromStandardTrialRequest { Email = email, Token = token }));
            Assert.Equal("Business", subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token }).SubscriptionType);
            Assert.True(accounts.CancelBusinessTrial(new BusinessTrialRequest { Email = email, Token = token }));
            Assert.Equal("Standard", subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token }).SubscriptionType);

            var other = SignUp();
            Assert.True(accounts.StartBusinessTrial(new BusinessTrialRequest { Email = other.Email, Token = other.Token }));
            Assert.Equal("Business", subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = other.Email, Token = other.Token }).SubscriptionType);
        }

        [Fact]
        public void MoreDetailsAndDrive365FolderShowInTheSubscription()
        {
            var (email, token) = SignUp();
            var accounts = new AccountClient(ApiUrl);
            var subscriptions = new SubscriptionClient(ApiUrl);
            accounts.SetMoreDetails(new SetMoreDetailsRequest { Email = email, Token = token, BusinessName = "Acme", BusinessSize = "10-50" });
            Assert.Throws<HttpRequestException>(() => accounts.SetMoreDetails(new SetMoreDetailsRequest { Email = email, Token = "stale", BusinessName = "Other" }));
            var organizationId = subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token }).OrganizationId.Value;

            var refused = accounts.CreateAndAssignDrive365OrganizationFolder(new CreateDrive365FolderRequest { Email = email, Token = token, OrganizationID = organizationId + 1000 });
            Assert.Equal(CreateDrive365FolderStatus.Error, refused.Status);
            Assert.NotEmpty(refused.Message);
            var created = accounts.CreateAndAssignDrive365OrganizationFolder(new CreateDrive365FolderRequest { Email = email, Token = token, OrganizationID = organizationId });
            Assert.Equal(CreateDrive365FolderStatus.FolderCreated, created.Status);

            var info = subscriptions.GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token });
            Assert.Equal("Acme", info.OrganizationName);
            Assert.Equal("10-50", info.AccountDetails.CompanySize);
            Assert.Equal(created.Drive365FolderId, info.Drive365OrganizationFolderId);
        }

        [Fact]
        public async Task StoreSubscriptionsAreRefusedAndStoreTokenIsKept()
        {
            var (email, token) = SignUp();
            var subscriptions = new SubscriptionClient(ApiUrl);

            Assert.False(subscriptions.AddStoreSubscription(new AddStoreSubscriptionRequest { Email = email, Token = token, Receipt = "<Receipt/>" }));
            Assert.False(subscriptions.UpdateStoreSubscription(new UpdateStoreSubscriptionRequest { Email = email, Token = token, Receipt = "<Receipt/>" }));

            var storeToken = await subscriptions.GetMicrosoftStoreTokenFromUps(email, token);
            Assert.Matches("^[0-9a-f]{32}$", storeToken);
            Assert.Equal(storeToken, await subscriptions.GetMicrosoftStoreTokenFromUps(email, token));

            await subscriptions.SetMicrosoftStoreId(email, token, "ms-42");
            lock (this.Fixture.Store)
            {
                Assert.Equal("ms-42", this.Fixture.Store.Find(email).MicrosoftStoreId);
            }
        }

        [Fact]
        public async Task SettingsAreSavedPerTeamAndMigrationNeedsAKnownTeam()
        {
            var (email, token) = SignUp();
            var client = new GlobalClient(ApiUrl);

            var empty = client.GetSettings(new SettingsRequest { Email = email, Token = token });
            Assert.True(empty.Success);
            Assert.Null(empty.Options.Currency);

            var options = new TemplateOptions { Currency = "EUR" };
            options.Holidays.Add(new TemplateOptions.Holiday { Name = "New Year" });
            Assert.True(client.SetSettings(new SettingsSetRequest { Email = email, Token = token, Options = options }).Success);
            Assert.Equal("EUR", client.GetSettings(new SettingsRequest { Email = email, Token = token }).Options.Currency);

            options.Currency = "USD";
            Assert.True((await client.SetSettingsAsync(new SettingsSetRequest { Email = email, Token = token, Options = options })).Success);
            var saved = await client.GetSettingsAsync(new SettingsRequest { Email = email, Token = token });
            Assert.Equal("USD", saved.Options.Currency);
            Assert.Equal("New Year", saved.Options.Holidays.Single().Name);

            var teamId = new SubscriptionClient(ApiUrl).GetSubscriptionInfo(new SubscriptionRequest { Email = email, Token = token }).OrganizationId.Value;
            Assert.True(client.MigrateTeam(teamId).Success);
            var unknown = client.MigrateTeam(-1);
            Assert.False(unknown.Success);
            Assert.NotEmpty(unknown.Error);
        }
    }
}
