/*
 * Calls the team service synchronously or through tasks: each method serializes its request model
 * to JSON, POSTs it to the API base address plus a relative Team path, and maps the reply. Every
 * call creates and disposes its own HttpClient and applies the instance timeout when one was
 * given, so TeamClient keeps no state beyond the base address and timeout set in the constructor.
 * The synchronous methods block on .Result. Failure handling differs by method: GetTeam turns any
 * failure into null, the add, update, reset and remove calls throw UpsApiException when the error
 * body parses, and the invitation calls return false.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UPSClient_PCL.Models;


namespace UPSClient_PCL.src
{
    /// <summary>
    /// Both fields are set only in the constructor, so requests share nothing else; each one builds
    /// its own HttpClient.
    /// </summary>
    public sealed class TeamClient
    {
        /// <summary>
        /// Relative paths with no leading slash; they rely on m_ApiUrl ending in "/".
        /// </summary>
        private const string GetTeamMembersInfoPath = "Team/GetTeamMembersInfo";
        private const string AddNewTeamMemberPath = "Team/AddMember";
        private const string RemoveTeamMemberPath = "Team/RemoveTeamMember";
        private const string UpdateTeamMemberPath = "Team/UpdateMember";
        private const string ResetTeamMemberPasswordPath = "Team/ResetTeamMemberPassword";
        private const string CanBeInvitedPath = "Team/IsUserInAnotherTeam";
        private const string SendTeamInvitationPath = "Team/SendTeamInvitation";

        /// <summary>
        /// Default API base, used when the constructor gets no apiUrl; it already ends in a slash.
        /// </summary>
        private readonly string m_ApiUrl =
            "https://www.weldeza.com/ups/api/";
        /// <summary>
        /// Seconds; zero or less leaves HttpClient's own default timeout in place.
        /// </summary>
        private int m_TimeOutInSeconds;

        /// <summary>
        /// A supplied apiUrl gets a trailing slash if it lacks one, so a base ending in "/api"
        /// becomes ".../api/" and AddNewTeamMember posts to ".../api/Team/AddMember". Passing null
        /// keeps the default base; the timeout is stored as given, including zero or negative
        /// values.
        /// </summary>
        public TeamClient(string apiUrl = null, int timeOutInSeconds = 0)
        {
            if (apiUrl != null)
            {
                this.m_ApiUrl = apiUrl;
                if (!this.m_ApiUrl.EndsWith("/", StringComparison.Ordinal))
                {
                    this.m_ApiUrl += "/";
                }
            }
            this.m_TimeOutInSeconds = timeOutInSeconds;

        }

        /// <summary>
        /// Returns the deserialized team on a 2xx reply and null otherwise. The outer catch also
        /// turns transport errors, timeouts and malformed JSON into null, so the caller cannot tell
        /// a failed request from an unusable reply.
        /// </summary>
        public GetTeamMembersInfoResponse GetTeam(GetTeamMembersInfoRequest request)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // Serialized with Newtonsoft defaults, so unset properties are written as JSON
                    // null.
                    var requestJson = JsonConvert.SerializeObject(request);
                    var stringContent = new StringContent(
                        requestJson,
                        Encoding.UTF8,
                        "application/json");

                    // TimeSpan(0, 0, s) accepts more than 59 seconds: 90 gives one minute thirty.
                    if (this.m_TimeOutInSeconds > 0)
                    {
                        client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                    }

                    var response = client.PostAsync(this.m_ApiUrl + GetTeamMembersInfoPath, stringContent).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        var responseJson = response.Content.ReadAsStringAsync().Result;
                        return JsonConvert.DeserializeObject<GetTeamMembersInfoResponse>(responseJson);
                    }
                    switch (response.StatusCode)
                    {
                        case System.Net.HttpStatusCode.BadRequest:

                            break;
                        case System.Net.HttpStatusCode.Unauthorized:

                            break;
                        case System.Net.HttpStatusCode.PaymentRequired: //402
                            break;
                        case System.Net.HttpStatusCode.Forbidden:
                            break;
                    }

                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the blocking GetTeam on a thread-pool task, so it shares its null-on-failure result
        /// and does not fault from request errors.
        /// </summary>
        public Task<GetTeamMembersInfoResponse> GetTeamAsync(GetTeamMembersInfoRequest request)
        {
            return Task.Run(() => this.GetTeam(request));
        }

        /// <summary>
        /// Returns the new member's info on success. There is no outer catch here, so network
        /// failures and timeouts surface from .Result as an AggregateException.
        /// </summary>
        public GetTeamMembersInfoResponse.TeamMemberInfo AddNewTeamMember(AddMemberRequest request)
        {
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = client.PostAsync(this.m_ApiUrl + AddNewTeamMemberPath, stringContent).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<AddMemberResponse>(responseJson);

                    // result is whatever the body deserialized to; MemberInfo is read from it
                    // directly.
                    return result.MemberInfo;
                }

                // On a non-success status the body is tried as a UpsApiErrorResponse; if it
                // parses, UpsApiException carries it to the caller.
                try
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    var error = JsonConvert.DeserializeObject<UpsApiErrorResponse>(responseJson);

                    throw new Errors.UpsApiException(error);
                }
                catch (Errors.UpsApiException)
                {
                    // This catch must come before catch (Exception); without it the general
                    // handler below would swallow the exception just thrown.
                    throw;
                }
                catch (Exception)
                {
                    // ignored
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:

                        break;
                    case System.Net.HttpStatusCode.Unauthorized:

                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }

                // Reached only when the error body could not be read or parsed, so such failures
                // return null instead of throwing.
                return null;
            }
        }

        /// <summary>
        /// Returns nothing on success. A failed status throws UpsApiException when the error body
        /// parses and otherwise HttpRequestException; transport errors propagate from .Result.
        /// </summary>
        public void RemoveTeamMember(RemoveTeamMemberRequest request)
        {
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = client.PostAsync(this.m_ApiUrl + RemoveTeamMemberPath, stringContent).Result;

                if (!response.IsSuccessStatusCode)
                {
                    try
                    {
                        var responseJson = response.Content.ReadAsStringAsync().Result;
                        var error = JsonConvert.DeserializeObject<UpsApiErrorResponse>(responseJson);

                        throw new Errors.UpsApiException(error);
                    }
                    catch (Errors.UpsApiException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:

                        break;
                    case System.Net.HttpStatusCode.Unauthorized:

                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Same pattern as AddNewTeamMember: member info on success, UpsApiException for a
        /// parseable error body, null when that body cannot be parsed, and transport errors thrown
        /// from .Result.
        /// </summary>
        public GetTeamMembersInfoResponse.TeamMemberInfo UpdateTeamMember(UpdateTeamMemberRequest request)
        {
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = client.PostAsync(this.m_ApiUrl + UpdateTeamMemberPath, stringContent).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<UpdateTeamMemberResponse>(responseJson);

                    return result.TeamMemberInfo;
                }

                try
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    var error = JsonConvert.DeserializeObject<UpsApiErrorResponse>(responseJson);

                    throw new Errors.UpsApiException(error);
                }
                catch (Errors.UpsApiException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // ignored
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:

                        break;
                    case System.Net.HttpStatusCode.Unauthorized:

                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }

                return null;
            }
        }

        /// <summary>
        /// Posts to the reset path and returns only the TeamMemberInfo part of the reply; errors
        /// behave as in UpdateTeamMember.
        /// </summary>
        public GetTeamMembersInfoResponse.TeamMemberInfo ResetMemberPassword(ResetMemberPasswordRequest request)
        {
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = client.PostAsync(this.m_ApiUrl + ResetTeamMemberPasswordPath, stringContent).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<ResetMemberPasswordResponse>(responseJson);

                    return result.TeamMemberInfo;
                }

                try
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    var error = JsonConvert.DeserializeObject<UpsApiErrorResponse>(responseJson);

                    throw new Errors.UpsApiException(error);
                }
                catch (Errors.UpsApiException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // ignored
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:

                        break;
                    case System.Net.HttpStatusCode.Unauthorized:

                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }

                return null;
            }
        }

        /// <exception cref="Newtonsoft.Json.JsonSerializationException"></exception>
        /// <exception cref="Newtonsoft.Json.JsonException"></exception>
        /// <exception cref="HttpRequestException"></exception>
        public async Task<ResetMemberPasswordResponse> ResetMemberPasswordAsync(ResetMemberPasswordRequest request)
        {
            // Unlike the synchronous reset, this returns the whole response and does not parse the
            // error body: a non-success status yields null rather than UpsApiException.
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = await client.PostAsync(this.m_ApiUrl + ResetTeamMemberPasswordPath, stringContent);

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<ResetMemberPasswordResponse>(responseJson);
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:

                        break;
                    case System.Net.HttpStatusCode.Unauthorized:

                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the service's boolean from a 2xx reply. Any other status also returns false, so
        /// false means either not in another team or a failed check; transport errors still
        /// propagate from .Result.
        /// </summary>
        public bool IsUserInAnotherTeam(Models.Members.CanBeInvitedRequest request)
        {
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = client.PostAsync(this.m_ApiUrl + CanBeInvitedPath, stringContent).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    // The body must be a bare JSON true or false; anything else throws from
                    // DeserializeObject.
                    return JsonConvert.DeserializeObject<bool>(responseJson);
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the service's boolean on success; a non-success status returns false as well, so
        /// false alone does not say whether the service received the invitation.
        /// </summary>
        public bool SendTeamInvitation(Models.Members.SendTeamInvitationRequest request)
        {
            using (var client = new HttpClient())
            {
                var requestJson = JsonConvert.SerializeObject(request);
                var stringContent = new StringContent(
                    requestJson,
                    Encoding.UTF8,
                    "application/json");

                if (this.m_TimeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, this.m_TimeOutInSeconds);
                }

                var response = client.PostAsync(this.m_ApiUrl + SendTeamInvitationPath, stringContent).Result;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<bool>(responseJson);
                }

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        break;
                    case System.Net.HttpStatusCode.PaymentRequired: //402
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                }

                return false;
            }
        }
    }
}
