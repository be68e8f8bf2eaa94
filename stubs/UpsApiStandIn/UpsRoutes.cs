/*
 * Stand-in for the vendor's web API: the paths under /ups/api/ and /upsbeta/api/, each answering
 * from the Store. A request whose Email and Token match no account gets 401, or Unauthorized in
 * the Errors of a division reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using UPSClient_PCL;
using UPSClient_PCL.Models;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Models;
using UPSClient_PCL.src.Models.MicrosoftStore;
using UPSClient_PCL.src.Models.Members;
using UPSClient_PCL.src.Models.Tracking;
using UPSWebSite.Api.Models;
using static UpsApiStandIn.StandIn;
using ErrorTypes = UPSClient_PCL.Models.BaseDivisionResponse.ErrorTypes;
using TeamMemberInfo = UPSClient_PCL.Models.GetTeamMembersInfoResponse.TeamMemberInfo;

namespace UpsApiStandIn
{
    public static class UpsRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            void Post<T>(string path, Func<T, IResult> handler)
            {
                foreach (var prefix in ApiPrefixes)
                {
                    app.MapPost(prefix + path, async (HttpRequest request) =>
                    {
                        var body = await ReadAsync<T>(request);
                        lock (store)
                        {
                            return handler(body);
                        }
                    });
                }
            }

            // Accounts and trials. A trial belongs to the team, so it is kept on the team's owner.
            Post<SignUpRequest>("Account/SignUp", q =>
            {
                var errors = new List<string>();
                if (string.IsNullOrWhiteSpace(q.Email))
                    errors.Add("The email is empty.");
                else if (store.Find(q.Email.Trim()) != null)
                    errors.Add("The email is already used.");
                if (string.IsNullOrEmpty(q.Password))
                    errors.Add("The password is empty.");
                if (errors.Count > 0)
                    return Json(new SignUpResponse { Errors = errors });

                var account = store.AddAccount(q.Email.Trim(), q.Password, null);
                account.Token = Store.NewToken();
                return Json(new SignUpResponse { Email = account.Email, Token = account.Token });
            });

            Post<SignInRequest>("Account/SignIn", q =>
            {
                var account = store.Find(q.Email);
                if (account == null || account.Password == null || account.Password != q.Password)
                    return Json(new SignInResponse { Errors = { "Wrong email or password." } });
                account.Token ??= Store.NewToken();
                return Json(new SignInResponse { Email = account.Email, Token = account.Token });
            });

            Post<StartTrialRequest>("Account/StartTrial", q =>
            {
                var owner = TeamOwner(q.Email, q.Token);
                if (owner == null)
                    return Results.Unauthorized();
                if (owner.TrialStart != null)
                    return Json(new StartTrialResponse { Status = StartTrialStatus.TrialAlreadyStarted, Message = "The trial has already started." });
                StartTrial(owner, business: false);
                return Json(new StartTrialResponse { Status = StartTrialStatus.TrialStarted, Message = $"The trial ends on {owner.TrialEnd:yyyy-MM-dd}." });
            });

            Post<BusinessTrialRequest>("Account/StartBusinessTrial", q =>
                TrialChange(q.Email, q.Token, owner => owner.TrialStart == null, owner => StartTrial(owner, business: true)));

            Post<StartBusinessTrialFromStandardTrialRequest>("Account/StartBusinessTrialFromStandardTrial", q =>
                TrialChange(q.Email, q.Token, owner => owner.TrialEnd > DateTime.UtcNow && !owner.BusinessTrial, owner => owner.BusinessTrial = true));

            Post<BusinessTrialRequest>("Account/CancelBusinessTrial", q =>
                TrialChange(q.Email, q.Token, owner => owner.BusinessTrial, owner => owner.BusinessTrial = false));

            Post<SetMoreDetailsRequest>("Account/SetMoreDetails", q => WithAccount(q.Email, q.Token, a =>
            {
                a.Details = q;
                return Results.Ok();
            }));

            Post<CreateDrive365FolderRequest>("Account/CreateAndAssignDrive365OrganizationFolder", q => WithAccount(q.Email, q.Token, a =>
            {
                if (q.OrganizationID != a.TeamId)
                    return Json(new CreateDrive365FolderResponse { Status = CreateDrive365FolderStatus.Error, Message = "The organization is not the caller's." });
                var owner = store.Owner(a.TeamId);
                owner.Drive365FolderId = Store.NewToken();
                return Json(new CreateDrive365FolderResponse { Status = CreateDrive365FolderStatus.FolderCreated, Drive365FolderId = owner.Drive365FolderId });
            }));

            // Subscriptions: never paid, so a trial at most, and no store receipt is accepted.
            Post<SubscriptionRequest>("Subscription/GetSubscriptionDetailsV2", q => WithAccount(q.Email, q.Token, a =>
            {
                var owner = store.Owner(a.TeamId);
                var now = DateTime.UtcNow;
                return Json(new SubscriptionResponse
                {
                    SubscriptionType = owner.BusinessTrial ? "Business" : "Standard",
                    SubscriptionStatus = owner.TrialStart == null ? "TrialNotStarted" : owner.TrialEnd > now ? "Trial" : "TrialExpired",
                    IsTrial = true,
                    IsTrialNotStarted = owner.TrialStart == null,
                    StartDate = owner.TrialStart,
                    FinishDate = owner.TrialEnd,
                    QtyPurchased = 0,
                    OrganizationId = a.TeamId,
                    IsInAnOrganization = true,
                    OrganizationName = owner.Details?.BusinessName ?? owner.Email,
                    Drive365OrganizationFolderId = owner.Drive365FolderId,
                    IsTeamOwner = a.Info.IsTeamOwner,
                    IsAdmin = a.Info.IsAdmin,
                    IsOrgEditor = a.Info.Role == GetTeamMembersInfoResponse.Roles.Editor,
                    Role = a.Info.GetRole(),
                    TeamMembers = a.Info.IsTeamOwner
                        ? store.Team(a.TeamId).Select(m => new SubscriptionResponse.TeamMember(m.Info.Name, m.Email, m.Info.GetRole())).ToList()
                        : new List<SubscriptionResponse.TeamMember>(),
                    Divisions = DivisionInfos(a.TeamId),
                    AccountDetails = a.Details == null ? null : new AccountDetails { CompanySize = a.Details.BusinessSize },
                });
            }));

            Post<AddStoreSubscriptionRequest>("Subscription/AddStoreSubscription", q => WithAccount(q.Email, q.Token, a => Json(false)));
            Post<UpdateStoreSubscriptionRequest>("Subscription/UpdateStoreSubscription", q => WithAccount(q.Email, q.Token, a => Json(false)));

            Post<GetMicrosoftStoreTokenRequest>("Subscription/GetMsToken", q => WithAccount(q.Email, q.Token, a =>
            {
                a.MicrosoftStoreToken ??= Store.NewToken();
                return Json(a.MicrosoftStoreToken);
            }));

            Post<SetMicrosoftStoreIdRequest>("Subscription/SetMsId", q => WithAccount(q.Email, q.Token, a =>
            {
                a.MicrosoftStoreId = q.MicrosoftStoreId;
                return Results.Ok();
            }));

            // Settings are the team's.
            Post<SettingsRequest>("Global/GetSettings", q => WithAccount(q.Email, q.Token, a =>
                Json(new SettingsResponse { Success = true, Options = store.Settings.TryGetValue(a.TeamId, out var options) ? options : new TemplateOptions() })));

            Post<SettingsSetRequest>("Global/SetSettings", q => WithAccount(q.Email, q.Token, a =>
            {
                store.Settings[a.TeamId] = q.Options ?? new TemplateOptions();
                return Json(new SettingsSetResponse { Success = true });
            }));

            Post<MigrateRequest>("Global/Migrate", q =>
            {
                if (q.AppSecret != Store.AppSecret)
                    return Json(new MigrateResponse { Error = "The app secret is wrong." });
                if (!store.Accounts.Any(a => a.Id == q.TeamId && a.Info.IsTeamOwner))
                    return Json(new MigrateResponse { Error = $"There is no team {q.TeamId}." });
                return Json(new MigrateResponse { Success = true });
            });

            // Team members.
            Post<GetTeamMembersInfoRequest>("Team/GetTeamMembersInfo", q => WithAccount(q.Email, q.Token, a => Json(new GetTeamMembersInfoResponse
            {
                Divisions = store.TeamDivisions(a.TeamId)
                    .Select(d => new GetTeamMembersInfoResponse.DivisionInfoShort { Id = d.Id, Name = d.Name, FolderId = d.FolderId }).ToArray(),
                Members = store.Team(a.TeamId).Select(m => m.Info).ToArray(),
            })));

            Post<AddMemberRequest>("Team/AddMember", q => WithAccount(q.Email, q.Token, a =>
            {
                var email = q.MemberInfo?.Email?.Trim();
                if (string.IsNullOrEmpty(email))
                    return Error("The member's email is empty.");
                if (store.Find(email) != null)
                    return Error("The email is already used.", email);
                var member = store.AddAccount(email, q.MemberInfo.Password, a.TeamId, new TeamMemberInfo(q.MemberInfo));
                return Json(new AddMemberResponse { MemberInfo = member.Info });
            }));

            Post<UpdateTeamMemberRequest>("Team/UpdateMember", q => WithMember(q.Email, q.Token, q.TeamMemberInfo?.Email, (a, member) =>
            {
                member.Info = new TeamMemberInfo(q.TeamMemberInfo) { Email = member.Email, IsTeamOwner = member.Info.IsTeamOwner };
                return Json(new UpdateTeamMemberResponse { TeamMemberInfo = member.Info });
            }));

            Post<RemoveTeamMemberRequest>("Team/RemoveTeamMember", q => WithMember(q.Email, q.Token, q.MemberEmail, (a, member) =>
            {
                if (member.Info.IsTeamOwner)
                    return Error("The team's owner can't be removed.", member.Email);
                store.Accounts.Remove(member);
                return Results.Ok();
            }));

            Post<ResetMemberPasswordRequest>("Team/ResetTeamMemberPassword", q => WithMember(q.Email, q.Token, q.TeamMemberInfo?.Email, (a, member) =>
            {
                member.Password = string.IsNullOrEmpty(q.TeamMemberInfo.Password) ? Store.NewToken().Substring(0, 10) : q.TeamMemberInfo.Password;
                member.Token = null;
                return Json(new ResetMemberPasswordResponse { TeamMemberInfo = member.Info });
            }));

            Post<CanBeInvitedRequest>("Team/IsUserInAnotherTeam", q =>
            {
                var invited = store.Find(q.InvitedUserEmail);
                var inviting = store.Find(q.InvitingUserEmail);
                return Json(invited != null && (inviting == null || invited.TeamId != inviting.TeamId));
            });

            Post<SendTeamInvitationRequest>("Team/SendTeamInvitation", q => WithAccount(q.InvitingUserEmail, q.Token, a =>
            {
                if (string.IsNullOrWhiteSpace(q.InvitedUserEmail) || store.TeamMember(a, q.InvitedUserEmail) != null)
                    return Json(false);
                store.Invitations.Add(new Invitation { InvitingUserEmail = a.Email, InvitedUserEmail = q.InvitedUserEmail });
                return Json(true);
            }));

            // Divisions: a member's division ids are kept in its TeamMemberInfo.
            Post<CreateDivisionRequest>("Divisions/Create", q => WithDivisionCaller<CreateDivisionResponse>(q, a =>
            {
                var name = q.Name?.Trim();
                var error = CheckDivisionName(a.TeamId, name, 0);
                if (error != null)
                    return Failed<CreateDivisionResponse>(error.Value);
                var division = new Division { Id = store.NextId(), TeamId = a.TeamId, Name = name };
                store.Divisions.Add(division);
                return Json(new CreateDivisionResponse { Id = division.Id, Name = division.Name });
            }));

            Post<RemoveDivisionRequest>("Divisions/Remove", q => WithDivision<RemoveDivisionResponse>(q, q.DivisionId, (a, division) =>
            {
                store.RemoveDivisionFromMembers(division);
                store.Divisions.Remove(division);
                return Json(new RemoveDivisionResponse());
            }));

            Post<UpdateDivisionRequest>("Divisions/Update", q => WithDivision<UpdateDivisionResponse>(q, q.DivisionId, (a, division) =>
            {
                var name = q.DivisionName?.Trim();
                var error = CheckDivisionName(a.TeamId, name, division.Id);
                if (error != null)
                    return Failed<UpdateDivisionResponse>(error.Value);
                division.Name = name;
                return Json(new UpdateDivisionResponse { DivisionName = name });
            }));

            Post<GetDivisionRequest>("Divisions/Get", q => WithDivision<GetDivisionResponse>(q, q.DivisionId, (a, division) => Json(new GetDivisionResponse
            {
                DivisionId = division.Id,
                DivisionName = division.Name,
                DivisionFolderId = division.FolderId,
                DivisionMembers = store.DivisionMembers(division)
                    .Select(m => new GetDivisionResponse.DivisionAssignment { AccountId = m.Id, DivisionId = division.Id }).ToArray(),
            })));

            Post<BaseDivisionRequest>("Divisions/GetDivisionsForTeam", q => WithDivisionCaller<GetDivisionsForTeamResponse>(q, a =>
                Json(new GetDivisionsForTeamResponse { Divisions = DivisionInfos(a.TeamId) })));

            Post<SetMembersRequest>("Divisions/SetMembers", q => WithDivision<BaseDivisionResponse>(q, q.DivisionId, (a, division) =>
            {
                var emails = new HashSet<string>(q.MemberEmails ?? new string[0], StringComparer.OrdinalIgnoreCase);
                store.RemoveDivisionFromMembers(division);
                foreach (var member in store.Team(a.TeamId).Where(m => emails.Contains(m.Email)))
                {
                    member.Info.Divisions = member.Info.Divisions.Append(division.Id).ToArray();
                }
                return Json(new BaseDivisionResponse());
            }));

            Post<CreateDivisionFolderRequest>("Divisions/CreateDivisionFolder", q => WithAccount(q.Email, q.Token, a =>
            {
                var division = store.TeamDivision(a, q.DivisionId);
                if (division == null)
                    return Results.BadRequest();
                division.FolderId ??= Store.NewToken();
                return Json(new CreateDivisionFolderResponse { DivisionId = division.Id, FolderId = division.FolderId });
            }));

            // The organization's members are the caller's team.
            Post<MembersRequest>("Members/GetOrganizationMembers", q => WithAccount(q.Email, q.Token, a => Json(OrganizationMembers(a))));

            Post<MembersRequest>("Members/AddOrganizationMembers", q => WithAccount(q.Email, q.Token, a =>
            {
                var response = new MembersResponse();
                foreach (var model in q.InsertList ?? new List<MembersResponse.MemberModel>())
                {
                    var email = model.Email?.Trim();
                    if (string.IsNullOrEmpty(email) || store.TeamMember(a, email) != null)
                        continue;
                    if (store.Find(email) != null)
                    {
                        response.MessageKey = "MemberInAnotherTeam";
                        response.MessageParam = email;
                        continue;
                    }
                    store.AddAccount(email, null, a.TeamId, new TeamMemberInfo { Name = model.Name ?? email });
                }
                response.MembersList = OrganizationMembers(a).MembersList;
                return Json(response);
            }));

            Post<SetDivisionsRequest>("Members/SetDivisions", q => WithDivisionCaller<SetDivisionsResponse>(q, a =>
            {
                var member = store.TeamMember(a, q.UserEmail);
                if (member == null)
                    return Failed<SetDivisionsResponse>(ErrorTypes.OtherErrors);
                var ids = q.Divisions ?? new List<int>();
                member.Info.Divisions = store.TeamDivisions(a.TeamId).Where(d => ids.Contains(d.Id)).Select(d => d.Id).ToArray();
                return Json(new SetDivisionsResponse());
            }));

            // Sharing.
            Post<ShareRequest>("Share/SendEmail", q => WithAccount(q.Email, q.Token, a =>
            {
                var recipients = (q.ToEmails ?? "").Split(',', ';').Select(e => e.Trim()).Where(e => e.Length > 0).ToList();
                if (recipients.Count == 0)
                    return Results.BadRequest();
                store.Shares.AddRange(recipients.Select(to => new Share { FromEmail = a.Email, ToEmail = to, ProjectLink = q.ProjectLink }));
                return Json(true);
            }));

            Post<IsFileSharedWithRequest>("Share/IsFileSharedWith", q => WithAccount(q.Email, q.Token, a =>
                Json(!string.IsNullOrEmpty(q.FileId) && store.Shares.Any(s =>
                    s.FromEmail == a.Email
                    && string.Equals(s.ToEmail, q.ToEmail, StringComparison.OrdinalIgnoreCase)
                    && (s.ProjectLink ?? "").Contains(q.FileId)))));

            // Tracking ids.
            Post<GetAccountTrackingIdRequest>("Tracking/GetAccountTrackingId", q => WithAccount(q.Email, q.Token, a =>
                Json(new GetAccountTrackingIdResponse { AccountTrackingId = a.TrackingId })));

            Post<LogAccountTrackingIdRequest>("Tracking/LogAccountTrackingId", q => WithAccount(q.Email, q.Token, a =>
            {
                a.TrackingId = q.TrackingId;
                return Json(new LogAccountTrackingIdResponse { Success = true });
            }));

            Post<GetAccountTrackingIdByAccountIdRequest>("Tracking/_GetAccountTrackingIdByAccountId", q =>
            {
                var account = store.Accounts.FirstOrDefault(a => a.Id == q.AccountId);
                if (account == null || string.IsNullOrEmpty(q.Token) || account.Token != q.Token)
                    return Results.Unauthorized();
                return Json(new GetAccountTrackingIdResponse { AccountTrackingId = account.TrackingId });
            });

            IResult WithAccount(string email, string token, Func<Account, IResult> handler)
            {
                var account = store.Auth(email, token);
                return account == null ? Results.Unauthorized() : handler(account);
            }

            IResult WithMember(string email, string token, string memberEmail, Func<Account, Account, IResult> handler)
            {
                return WithAccount(email, token, a =>
                {
                    var member = store.TeamMember(a, memberEmail);
                    return member == null ? Error("There is no such member in the team.", memberEmail ?? "") : handler(a, member);
                });
            }

            Account TeamOwner(string email, string token)
            {
                var account = store.Auth(email, token);
                return account == null ? null : store.Owner(account.TeamId);
            }

            IResult TrialChange(string email, string token, Func<Account, bool> allowed, Action<Account> change)
            {
                var owner = TeamOwner(email, token);
                if (owner == null)
                    return Results.Unauthorized();
                if (!allowed(owner))
                    return Results.BadRequest();
                change(owner);
                return Results.Ok();
            }

            IResult WithDivisionCaller<TResponse>(BaseDivisionRequest q, Func<Account, IResult> handler) where TResponse : BaseDivisionResponse, new()
            {
                var account = store.Auth(q.Email, q.Token);
                return account == null ? Failed<TResponse>(ErrorTypes.Unauthorized) : handler(account);
            }

            IResult WithDivision<TResponse>(BaseDivisionRequest q, int divisionId, Func<Account, Division, IResult> handler) where TResponse : BaseDivisionResponse, new()
            {
                return WithDivisionCaller<TResponse>(q, a =>
                {
                    var division = store.TeamDivision(a, divisionId);
                    return division == null ? Failed<TResponse>(ErrorTypes.OtherErrors) : handler(a, division);
                });
            }

            ErrorTypes? CheckDivisionName(int teamId, string name, int divisionId)
            {
                if (string.IsNullOrEmpty(name))
                    return ErrorTypes.DivisionNameFormat;
                if (store.DivisionNameUsed(teamId, name, divisionId))
                    return ErrorTypes.DivisionNameAlreadyUsed;
                return null;
            }

            DivisionInformation[] DivisionInfos(int teamId)
            {
                return store.TeamDivisions(teamId).Select(d => new DivisionInformation
                {
                    Id = d.Id,
                    Name = d.Name,
                    FolderId = d.FolderId,
                    Members = store.DivisionMembers(d).Select(m => new DivisionInformation.DivisionMemberInfo { Name = m.Info.Name, Email = m.Email }).ToArray(),
                }).ToArray();
            }

            MembersResponse OrganizationMembers(Account a)
            {
                return new MembersResponse
                {
                    MembersList = store.Team(a.TeamId).Select(m => new MembersResponse.MemberModel { Name = m.Info.Name, Email = m.Email }).ToList(),
                };
            }
        }

        private static void StartTrial(Account owner, bool business)
        {
            owner.TrialStart = DateTime.UtcNow;
            owner.BusinessTrial = business;
        }

        private static IResult Failed<TResponse>(ErrorTypes error) where TResponse : BaseDivisionResponse, new()
        {
            var response = new TResponse();
            response.Errors.Add(error);
            return Json(response);
        }

        private static IResult Error(string message, params string[] details)
        {
            return Json(new UpsApiErrorResponse { Message = message, ErrorDetails = details }, 400);
        }
    }
}
