using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UPSClient_PCL;
using UPSClient_PCL.Funks;
using UPSClient_PCL.Models;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Models.Divisions;
using UPSClient_PCL.src.Models.Onboarding;
using UPSClient_PCL.src.Util;
using UPSClient_PCL.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UPSClient_PCL.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void PurchaseUrlBuysForTrialsAndRenewsPaidSubscriptions()
        {
            var paid = new SubscriptionResponse { IsTrial = false };

            Utils.Initalize(isBeta: true);
            Assert.Equal("https://www.scheduling.example/upsbeta/Purchase/Renew?email=a@x.test", Utils.GetPurchaseUrl(paid, "a@x.test", true));
            Assert.Equal("https://www.scheduling.example/upsbeta/Purchase/RenewAdvancedViewer?email=", Utils.GetPurchaseUrl(paid, null, false));

            Utils.Initalize(isBeta: false);
            Assert.Equal("https://www.scheduling.example/ups/Purchase/Renew?email=a@x.test", Utils.GetPurchaseUrl(paid, "a@x.test", true));
            Assert.Equal("https://www.scheduling.example/purchase/", Utils.GetPurchaseUrl(null, "a@x.test", true));
            Assert.Equal("https://www.scheduling.example/purchase/", Utils.GetPurchaseUrl(new SubscriptionResponse { IsTrial = true }, "a@x.test", true));
            Assert.Equal("https://www.viewer-store.example/purchase/", Utils.GetPurchaseUrl(null, "a@x.test", false));
        }

        [Fact]
        public void InitializeBuildsPortalHelpAndApiAddresses()
        {
            BravarenUrls.Initialize(isBeta: true, isLocal: true);
            Assert.Equal("http://localhost:1313/upsbeta", BravarenUrls.Portal.BaseUrl);
            Assert.Equal("http://localhost:1313/upsbeta/Account/SignIn", BravarenUrls.Portal.SignIn);
            Assert.Equal("http://localhost:1313/upsbeta/api", BravarenUrls.UpsApiEndpoint);
            Assert.Equal("http://localhost:1313/htrack/api", BravarenUrls.HTrackApiEndpoint);
            Assert.Equal("http://localhost:1313/articles/standard-business-roles", BravarenUrls.MoreInfoTeamRoles);

            BravarenUrls.Initialize(isBeta: false);
            Assert.Equal("https://www.weldeza.com/ups/Purchase/RenewBusiness", BravarenUrls.Portal.RenewBusiness);
            Assert.Equal("https://www.weldeza.com/ups/api", BravarenUrls.UpsApiEndpoint);
            Assert.Equal("https://www.weldeza.com/htrack/api", BravarenUrls.HTrackApiEndpoint);
            Assert.Equal("https://www.weldeza.com/articles/purchase-business-subscription", BravarenUrls.MoreInfoBusinessPlan);
        }

        [Fact]
        public void VersionsCompareByTheirFirstThreeNumericSections()
        {
            Assert.True(VersionUtils.IsVersionNewer("1.10.0", "1.9.5"));
            Assert.False(VersionUtils.IsVersionNewer("1.9.5", "1.10.0"));
            Assert.False(VersionUtils.IsVersionNewer("2.0.0.9", "2.0.0.1"));
            Assert.True(VersionUtils.AreVersionsEqual("2.0.0.9", "2.0.0.1"));
            Assert.False(VersionUtils.AreVersionsEqual("2.0.1", "2.0.0"));

            foreach (var bad in new[] { "1.2", "", null, "1.x.3" })
            {
                Assert.False(VersionUtils.IsVersionNewer(bad, "1.0.0"));
                Assert.False(VersionUtils.AreVersionsEqual("1.2.0", bad));
            }
        }

        [Fact]
        public void JoinUrlTrimsSlashesAndSkipsBlankParts()
        {
            Assert.Equal("http://h/api/Team/Add", UrlUtils.JoinUrl("http://h/api/", " ", "/Team/", null, "Add"));
            Assert.Equal(string.Empty, UrlUtils.JoinUrl());
        }

        [Fact]
        public void HelpLinksCarryTheFunkId()
        {
            Assert.Equal("https://www.planner-help.example/hfunks/RedirectToFunk.aspx?id=26", ExternalFunkLinkBuilder.GetLink(FunkIds.Share));
        }

        [Fact]
        public void TemplateOptionsRoundTripThroughJson()
        {
            var options = new TemplateOptions { Currency = "EUR", WorkDays = new[] { false, true, true, true, true, true, false } };
            options.Holidays.Add(new TemplateOptions.Holiday { Id = 1, Name = "New Year", StartDate = "2027-01-01", Yearly = "true" });
            var resource = new TemplateOptions.ResourceOptions { Email = "r@x.test", Hours = new[] { 0, 8, 8, 8, 8, 8, 0 } };
            resource.TimeOff.Add(new TemplateOptions.Holiday { Name = "Leave" });
            options.TeamOptions.Add(resource);
            options.OrganizerData.Calendars.Add(new TemplateOptions.Calendar { Name = "Standard", Renamed = true });

            var copy = TemplateOptions.fromJson(TemplateOptions.toJson(options));

            Assert.Equal("EUR", copy.Currency);
            Assert.Equal("New Year", copy.Holidays.Single().Name);
            Assert.Equal("Leave", copy.TeamOptions.Single().TimeOff.Single().Name);
            Assert.Equal(options.WorkDays, copy.WorkDays);
            Assert.True(copy.OrganizerData.Calendars.Single().Renamed);
            Assert.Null(copy.OrganizerData.Calendars.Single().Deleted);
            Assert.Empty(copy.OrganizerData.Tables);

            Assert.Equal(string.Empty, TemplateOptions.toJson(null));
            Assert.Null(TemplateOptions.fromJson(""));
            Assert.Null(TemplateOptions.fromJson("{not json"));
        }

        [Fact]
        public void EditedTeamMemberNoLongerHasTheSameValues()
        {
            var member = new GetTeamMembersInfoResponse.TeamMemberInfo { Name = "Ann", Email = "ann@x.test", Role = GetTeamMembersInfoResponse.Roles.Editor, Divisions = new[] { 1, 2 }, Password = "p" };
            var clone = member.Clone();

            Assert.True(clone.SameValues(member));
            Assert.Null(clone.Password);
            clone.Divisions[0] = 9;
            Assert.Equal(1, member.Divisions[0]);
            clone.Divisions = new[] { 2, 1 };
            Assert.False(clone.SameValues(member));

            Assert.Equal("Editor", member.GetRole());
            Assert.Equal("Read Only", new GetTeamMembersInfoResponse.TeamMemberInfo { Role = (GetTeamMembersInfoResponse.Roles)7 }.GetRole());
        }

        [Fact]
        public void GeneratedProjectOrdersTasksParentsFirst()
        {
            var json = @"{""success"": true, ""completed"": true, ""project"": {""title"": ""Move"", ""start_date"": ""2027-03-01T00:00:00"", ""tasks"": [
                {""id"": 4, ""name"": ""Pack"", ""parent_task_id"": 2, ""duration"": 2},
                {""id"": 2, ""name"": ""Prepare"", ""parent_task_id"": null},
                {""id"": 3, ""name"": ""Book van"", ""parent_task_id"": 2, ""predecessors"": [4]},
                {""id"": 1, ""name"": ""Start"", ""is_milestone"": true},
                {""id"": 7, ""name"": ""Orphan"", ""parent_task_id"": 99}]}}";
            var result = JsonConvert.DeserializeObject<CreateProjectWithErixResultModel>(json);

            var ordered = result.Project.GetTasksOrderedByHierarchy();
            Assert.Equal(new[] { 1, 2, 3, 4 }, ordered.Select(t => t.Id));
            Assert.Equal(new List<int> { 4 }, ordered[2].Predecessors);

            var byId = result.Project.Tasks.ToDictionary(t => t.Id);
            Assert.Equal(2, byId[4].GetOutlineLevel(byId));
            Assert.Equal(1, byId[2].GetOutlineLevel(byId));
            Assert.Equal(1, byId[7].GetOutlineLevel(byId));
        }

        [Fact]
        public void DivisionApiExceptionDescribesOnlyUsedNames()
        {
            var used = new DivisionApiException(new[] { BaseDivisionResponse.ErrorTypes.Unauthorized, BaseDivisionResponse.ErrorTypes.DivisionNameAlreadyUsed });
            Assert.Equal("Division Name already used!", used.ToString().Trim());
            Assert.Equal(string.Empty, new DivisionApiException(new[] { BaseDivisionResponse.ErrorTypes.OtherErrors }).ToString());
        }

        [Fact]
        public void SeatsCountEditorsAndNeverGoNegative()
        {
            var json = @"{""QtyPmo"": 3, ""TeamMembers"": [{""Role"": ""Editor""}, {""Role"": ""Read Only""}, {""Role"": ""Editor""}]}";
            var subscription = JsonConvert.DeserializeObject<SubscriptionResponse>(json);
            Assert.Equal(2, subscription.QtyAssigned);
            Assert.Equal(1, subscription.QtyAvailable);

            subscription.QtyPurchased = 1;
            Assert.Equal(0, subscription.QtyAvailable);
        }
    }
}
