using System.Linq;
using System.Threading.Tasks;
using UPSClient_PCL.Models;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Models.Divisions;
using UPSClient_PCL.src.Models.Members;
using Xunit;
using TeamMemberInfo = UPSClient_PCL.Models.GetTeamMembersInfoResponse.TeamMemberInfo;

namespace UPSClient_PCL.Tests
{
    public class TeamTests : StandInTests
    {
        public TeamTests(StandInFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public async Task MembersAreAddedUpdatedAndRemoved()
        {
            var (email, token) = SignUp();
            var client = new TeamClient(ApiUrl);

            var added = client.AddNewTeamMember(new AddMemberRequest { Email = email, Token = token, MemberInfo = new TeamMemberInfo { Name = "Bo", Email = "bo-" + email, Password = "pw" } });
            Assert.Equal("Bo", added.Name);
            Assert.Equal(GetTeamMembersInfoResponse.Roles.ReadOnly, added.Role);

            var edited = added.Clone();
            edited.Role = GetTeamMembersInfoResponse.Roles.Editor;
            edited.HoursFri = 4;
            var updated = client.UpdateTeamMember(new UpdateTeamMemberRequest { Email = email, Token = token, TeamMemberInfo = edited });
            Assert.True(updated.SameValues(edited));

            var team = await client.GetTeamAsync(new GetTeamMembersInfoRequest { Email = email, Token = token });
            Assert.Equal(new[] { email, "bo-" + email }, team.Members.Select(m => m.Email));
            Assert.Equal("Editor", team.Members[1].GetRole());
            Assert.True(team.Members[0].IsTeamOwner);

            client.RemoveTeamMember(new RemoveTeamMemberRequest { Email = email, Token = token, MemberEmail = "bo-" + email });
            Assert.Single(client.GetTeam(new GetTeamMembersInfoRequest { Email = email, Token = token }).Members);
        }

        [Fact]
        public async Task ResetPasswordLetsTheMemberSignInWithTheNewOne()
        {
            var (email, token) = SignUp();
            var client = new TeamClient(ApiUrl);
            var member = client.AddNewTeamMember(new AddMemberRequest { Email = email, Token = token, MemberInfo = new TeamMemberInfo { Name = "Cy", Email = "cy-" + email, Password = "old" } });
            var accounts = new AccountClient(ApiUrl);

            member.Password = "new";
            Assert.Equal(member.Email, client.ResetMemberPassword(new ResetMemberPasswordRequest { Email = email, Token = token, TeamMemberInfo = member }).Email);
            Assert.NotEmpty(accounts.SignIn(new src.Models.SignInRequest { Email = member.Email, Password = "new" }).Token);

            member.Password = "newer";
            var response = await client.ResetMemberPasswordAsync(new ResetMemberPasswordRequest { Email = email, Token = token, TeamMemberInfo = member });
            Assert.Equal(member.Email, response.TeamMemberInfo.Email);
            Assert.Null(accounts.SignIn(new src.Models.SignInRequest { Email = member.Email, Password = "new" }).Token);
        }

        [Fact]
        public void InvitationsGoToPeopleOutsideTheTeam()
        {
            var owner = SignUp();
            var outsider = SignUp();
            var client = new TeamClient(ApiUrl);
            client.AddNewTeamMember(new AddMemberRequest { Email = owner.Email, Token = owner.Token, MemberInfo = new TeamMemberInfo { Email = "in-" + owner.Email } });

            Assert.True(client.IsUserInAnotherTeam(new CanBeInvitedRequest { InvitedUserEmail = outsider.Email, InvitingUserEmail = owner.Email }));
            Assert.False(client.IsUserInAnotherTeam(new CanBeInvitedRequest { InvitedUserEmail = "in-" + owner.Email, InvitingUserEmail = owner.Email }));

            Assert.True(client.SendTeamInvitation(new SendTeamInvitationRequest { InvitedUserEmail = outsider.Email, InvitingUserEmail = owner.Email, Token = owner.Token }));
            Assert.False(client.SendTeamInvitation(new SendTeamInvitationRequest { InvitedUserEmail = "in-" + owner.Email, InvitingUserEmail = owner.Email, Token = owner.Token }));
            Assert.False(client.SendTeamInvitation(new SendTeamInvitationRequest { InvitedUserEmail = outsider.Email, InvitingUserEmail = owner.Email, Token = "bad" }));
            lock (this.Fixture.Store)
            {
                Assert.Single(this.Fixture.Store.Invitations, i => i.InvitingUserEmail == owner.Email && i.InvitedUserEmail == outsider.Email);
            }
        }

        [Fact]
        public void DivisionsAreCreatedFilledAndRemoved()
        {
            var (email, token) = SignUp();
            new TeamClient(ApiUrl).AddNewTeamMember(new AddMemberRequest { Email = email, Token = token, MemberInfo = new TeamMemberInfo { Name = "Di", Email = "di-" + email } });
            var client = new DivisionsClient(ApiUrl + "/") { GetAuthEmail = () => email, GetAuthToken = () => token };

            var design = client.CreateDivision("Design");
            var build = client.CreateDivision("Build");
            Assert.Equal("Design", design.Name);
            client.SetMembers(design.Id, new[] { email, "di-" + email });
            var folderId = client.CreateDivisionFolder(email, token, design.Id);
            Assert.NotEmpty(folderId);

            DivisionInformation[] divisions = null;
            Assert.True(UiThread.Returns(() => divisions = client.GetDivisionsForTeam()));
            Assert.Equal(new[] { "Design", "Build" }, divisions.Select(d => d.Name));
            Assert.Equal(new[] { email, "di-" + email }, divisions[0].Members.Select(m => m.Email));
            Assert.Equal(folderId, divisions[0].FolderId);

            Assert.True(UiThread.Returns(() => client.RemoveDivision(build.Id, RemoveDivisionRequest.FilesActions.MoveToRoot)));
            Assert.Equal("Design", client.GetDivisionsForTeam().Single().Name);
        }

        [Fact]
        public void DivisionIsReadRenamedAndItsMembersChanged()
        {
            var (email, token) = SignUp();
            new TeamClient(ApiUrl).AddNewTeamMember(new AddMemberRequest { Email = email, Token = token, MemberInfo = new TeamMemberInfo { Email = "fi-" + email } });
            var client = new DivisionsClient(ApiUrl + "/") { GetAuthEmail = () => email, GetAuthToken = () => token };
            var division = client.CreateDivision("Sales");
            client.CreateDivision("Support");
            var folderId = client.CreateDivisionFolder(email, token, division.Id);

            client.AssignMemberToDivision(email, division.Id);
            client.AssignMemberToDivision("fi-" + email, division.Id);
            client.AssignMemberToDivision(email, division.Id);
            Assert.Equal(new[] { email, "fi-" + email }, client.GetDivisionsForTeam()[0].Members.Select(m => m.Email));
            client.UnassignMemberFromDivision(email, division.Id);
            Assert.Equal(new[] { "fi-" + email }, client.GetDivisionsForTeam()[0].Members.Select(m => m.Email));

            Assert.Equal("Field Sales", client.UpdateDivision(division.Id, "Field Sales").DivisionName);
            var used = Assert.Throws<DivisionApiException>(() => client.UpdateDivision(division.Id, "support"));
            Assert.Equal(new[] { BaseDivisionResponse.ErrorTypes.DivisionNameAlreadyUsed }, used.Errors);

            var read = client.GetDivision(division.Id);
            Assert.Equal("Field Sales", read.DivisionName);
            Assert.Equal(folderId, read.DivisionFolderId);
            int memberId;
            lock (this.Fixture.Store)
            {
                memberId = this.Fixture.Store.Find("fi-" + email).Id;
            }
            Assert.Equal(memberId, read.DivisionMembers.Single().AccountId);
            Assert.Equal(division.Id, read.DivisionMembers.Single().DivisionId);
            Assert.Throws<DivisionApiException>(() => client.GetDivision(-1));
        }

        [Fact]
        public void OrganizationMembersAreAddedOnceAndGetDivisions()
        {
            var (email, token) = SignUp();
            var client = new MembersClient(ApiUrl);
            var newcomer = new MembersResponse.MemberModel { Name = "Ed", Email = "ed-" + email };

            var added = client.AddOrganizationMembers(new MembersRequest { Email = email, Token = token, InsertList = new() { newcomer, newcomer } });
            Assert.Equal(new[] { email, "ed-" + email }, added.MembersList.Select(m => m.Email));
            Assert.Equal(2, client.GetOrganizationMembers(new MembersRequest { Email = email, Token = token }).MembersList.Count);

            var divisions = new DivisionsClient(ApiUrl + "/") { GetAuthEmail = () => email, GetAuthToken = () => token };
            var division = divisions.CreateDivision("Field");
            var response = client.SetDivisions(new SetDivisionsRequest { Email = email, Token = token, UserEmail = "ed-" + email, Divisions = new() { division.Id } });
            Assert.Empty(response.Errors);
            Assert.Equal("ed-" + email, divisions.GetDivisionsForTeam().Single().Members.Single().Email);
        }

        [Fact]
        public void SharedFileIsSharedWithEachRecipient()
        {
            var (email, token) = SignUp();
            var client = new ShareClient(ApiUrl);

            Assert.True(client.Share(new ShareRequest { Email = email, Token = token, ToEmails = "a@x.test; b@x.test", ProjectName = "Move", ProjectLink = "http://localhost/open?fileId=F-17" }));
            Assert.True(client.IsFileSharedWith(email, token, "F-17", "b@x.test"));
            Assert.False(client.IsFileSharedWith(email, token, "F-17", "c@x.test"));
            Assert.False(client.IsFileSharedWith(email, token, "F-18", "a@x.test"));
            Assert.False(client.Share(new ShareRequest { Email = email, Token = token, ToEmails = " ; ", ProjectLink = "http://localhost/open?fileId=F-19" }));
        }
    }
}
