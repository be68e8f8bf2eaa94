/*
 * Posts member-management requests as JSON to three Members endpoints under a configurable API
 * root and turns the replies into typed responses. Each call creates and disposes its own
 * HttpClient and applies the stored timeout only when it is positive. Each call also blocks on the
 * async HTTP calls through .Result, so the public methods are synchronous. A success status yields
 * the deserialized body and every other status yields null. GetOrganizationMembers also turns any
 * thrown exception into null. MembersRequest and MembersResponse carry the payloads, with
 * MemberModel used both in the insert list and in the returned list.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using UPSClient_PCL.Models;

namespace UPSClient_PCL
{
    public class MembersClient
    {
        private const string GetOrganizationMembersPath = "Members/GetOrganizationMembers";
        private const string AddOrganizationMembersPath = "Members/AddOrganizationMembers";
        private const string SetDivisionsPath = "Members/SetDivisions";

        /// <summary>
        /// Seconds for HttpClient.Timeout; a value of 0 or below leaves the HttpClient default in
        /// place.
        /// </summary>
        private int _timeOutInSeconds;
        /// <summary>
        /// Default API root, replaced only when the constructor receives a non-null apiUrl.
        /// </summary>
        private readonly string _apiUrl = "https://www.planning-service.example/ups/api/";

        public MembersClient(string apiUrl = null, int timeOutInSeconds = 0)
        {
            // A non-null root gets a trailing slash if it lacks one, so a root ending in "api"
            // becomes "api/". Concatenating it with a path such as SetDivisionsPath then yields
            // "api/Members/SetDivisions" rather than "apiMembers/SetDivisions".
            if (apiUrl != null)
            {
                _apiUrl = apiUrl;
                if (!_apiUrl.EndsWith("/", StringComparison.Ordinal))
                {
                    _apiUrl += "/";
                }
            }
            _timeOutInSeconds = timeOutInSeconds;
        }

        /// <summary>
        /// Serializes the request to a UTF-8 JSON body, posts it to the SetDivisions route and
        /// blocks until the reply arrives. The body is read and deserialized only on a 2xx status.
        /// </summary>
        public SetDivisionsResponse SetDivisions(SetDivisionsRequest request)
        {
            using (var client = new HttpClient())
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                if (_timeOutInSeconds > 0)
                {
                    // TimeSpan(0, 0, s) is s seconds, so a value of 30 gives a 30-second limit. It
                    // has to be set before the request is sent.
                    client.Timeout = new TimeSpan(0,0, _timeOutInSeconds);
                }
                var response = client.PostAsync(_apiUrl + SetDivisionsPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<SetDivisionsResponse>(response.Content.ReadAsStringAsync().Result);
                }
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadRequest:
                        break;
                    case HttpStatusCode.Unauthorized:
                        break;
                    case HttpStatusCode.PaymentRequired:
                        break;
                    case HttpStatusCode.Forbidden:
                        break;
                }
                // Every non-success status, whether listed in the switch or not, returns null.
                return null;
            }
        }
        /// <summary>
        /// Follows the same POST pattern as SetDivisions but sits inside a try/catch. Transport
        /// errors, timeouts surfacing through .Result and JSON failures therefore all return null
        /// instead of throwing.
        /// </summary>
        public MembersResponse GetOrganizationMembers(MembersRequest request)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8,
                        "application/json");
                    if (_timeOutInSeconds > 0)
                    {
                        client.Timeout = new TimeSpan(0, 0, _timeOutInSeconds);
                    }
                    var response = client.PostAsync(_apiUrl + GetOrganizationMembersPath, content).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<MembersResponse>(response.Content.ReadAsStringAsync().Result);
                    }
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.BadRequest:
                            break;
                        case HttpStatusCode.Unauthorized:
                            break;
                        case HttpStatusCode.PaymentRequired:
                            break;
                        case HttpStatusCode.Forbidden:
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
        /// Unlike GetOrganizationMembers, this has no try/catch, so transport or deserialization
        /// exceptions reach the caller.
        /// </summary>
        public MembersResponse AddOrganizationMembers(MembersRequest request)
        {
            using (var client = new HttpClient())
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                if (_timeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0,0, _timeOutInSeconds);
                }
                var response = client.PostAsync(_apiUrl + AddOrganizationMembersPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<MembersResponse>(response.Content.ReadAsStringAsync().Result);
                }
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadRequest:
                        break;
                    case HttpStatusCode.Unauthorized:
                        break;
                    case HttpStatusCode.PaymentRequired:
                        break;
                    case HttpStatusCode.Forbidden:
                        break;
                }
                return null;
            }
        }
    }
    /// <summary>
    /// Request body used by both the get and add calls. InsertList reuses
    /// MembersResponse.MemberModel, so the same name and email shape is sent and received.
    /// </summary>
    public class MembersRequest
    {
        public string Email{get;set;}
        public string Token{get;set;}
        public List<MembersResponse.MemberModel> InsertList { get; set; }
    }
    /// <summary>
    /// Deserialized reply: MembersList holds the returned members, and MessageKey and MessageParam
    /// carry the service's message fields.
    /// </summary>
    public class MembersResponse
    {
        public List<MemberModel> MembersList { get; set; }
        public string MessageKey { get; set; }
        public string MessageParam { get; set; }

        public class MemberModel
        {
            public string Name { get; set; }
            public string Email { get; set; }
        }
    }
}
