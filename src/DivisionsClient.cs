/*
 * Wraps a JSON-over-HTTP divisions service. Each operation builds a request from the caller's
 * email and token, which come from the two delegates, plus the app secret, POSTs it to a path
 * under the base URL, and deserializes the reply. All requests share the one HttpClient created in
 * the constructor with a 15-second timeout. Methods that call CheckCredentials need both delegates
 * assigned first, while CreateDivisionFolder takes email and token as arguments instead.
 * Membership edits read the team's divisions, compute a new email list and send it whole through
 * SetMembers. Synchronous methods block on the async ones or on .Result.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using System.Threading.Tasks;
using UPSClient_PCL.Models;
using UPSClient_PCL.src.Models.Divisions;

namespace UPSClient_PCL.src
{
    public class DivisionsClient
    {
        #region Types

        /// <summary>
        /// Invoked on every request, so a changed email or token is used by the next call without
        /// rebuilding the client.
        /// </summary>
        public delegate string GetAuthEmailDelegate();
        public delegate string GetAuthTokenDelegate();

        /// <summary>
        /// Paths relative to the base URL; GetUriForEndpoint strips the leading slash so only the
        /// base's trailing slash separates the two parts.
        /// </summary>
        public static class Endpoints
        {
            public const string CreateDivision = "/Divisions/Create";
            public const string RemoveDivision = "/Divisions/Remove";
            public const string UpdateDivision = "/Divisions/Update";
            public const string GetDivision = "/Divisions/Get";
            public const string GetDivisionsForTeam = "/Divisions/GetDivisionsForTeam";
            public const string SetMembers = "/Divisions/SetMembers";
            public const string CreateDivisionFolder = "/Divisions/CreateDivisionFolder";
        }

        #endregion

        #region Members

        /// <summary>
        /// Copied into the AppSecret field of every request built by the credential-checked
        /// methods; CreateDivisionFolder does not set it.
        /// </summary>
        private const string AppSecret = "YOUR_APP_SECRET";

        /// <summary>
        /// Read only in the constructor, so changing it afterwards does not affect the client's
        /// timeout.
        /// </summary>
        private TimeSpan m_Timeout = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Default base URL; it ends with a slash, which GetUriForEndpoint relies on when appending
        /// a path.
        /// </summary>
        private readonly Uri m_ApiUrl = new Uri("https://www.app-host.example/ups/api/");
        /// <summary>
        /// One client reused by every request made through this instance.
        /// </summary>
        private HttpClient m_HttpClient;
        public GetAuthEmailDelegate GetAuthEmail;
        public GetAuthTokenDelegate GetAuthToken;

        #endregion

        #region Construction and init

        /// <summary>
        /// A non-empty apiUrl replaces the default base and gets a trailing slash if missing, e.g.
        /// "base/api" becomes "base/api/"; null or empty keeps the default.
        /// </summary>
        public DivisionsClient(string apiUrl = null)
        {
            m_HttpClient = new HttpClient();
            // Keeps HttpClient's own default timeout when the configured span is not positive.
            if (this.m_Timeout.TotalMilliseconds > 0)
            {
                this.m_HttpClient.Timeout = m_Timeout;
            }

            if (!string.IsNullOrEmpty(apiUrl))
            {
                m_ApiUrl = new Uri(apiUrl.EndsWith("/", StringComparison.Ordinal) ? apiUrl : apiUrl + "/");
            }
        }

        #endregion
        #region Private helpers

        /// <summary>
        /// Runs before the delegates are invoked, so a missing delegate fails with this message
        /// instead of a NullReferenceException.
        /// </summary>
        private void CheckCredentials()
        {
            if (GetAuthEmail == null || GetAuthToken == null)
            {
                throw new InvalidOperationException("Set GetAuthEmail and GetAuthToken before calling the divisions service.");
            }
        }

        /// <summary>
        /// Joins by string concatenation: "/Divisions/Get" loses its leading slash and follows the
        /// base's trailing slash, giving ".../api/Divisions/Get".
        /// </summary>
        private Uri GetUriForEndpoint(string endpoint)
        {
            return new Uri(m_ApiUrl.ToString() + endpoint.TrimStart('/'));
        }

        #endregion

        /// <summary>
        /// Returns the deserialized reply on success; a reply that lists errors raises
        /// DivisionApiException, and any non-success status falls through the switch to return
        /// null.
        /// </summary>
        public async Task<CreateDivisionResponse> CreateDivisionAsync(string name)
        {
            CheckCredentials();

            CreateDivisionRequest request = new CreateDivisionRequest();
            request.Email = GetAuthEmail();
            request.Token = GetAuthToken();
            request.Name = name;
            request.AppSecret = AppSecret;

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = await m_HttpClient.PostAsync(GetUriForEndpoint(Endpoints.CreateDivision), content);
            if (response.IsSuccessStatusCode)
            {
                var resultJson = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<CreateDivisionResponse>(resultJson);
                // A 2xx status can still carry service-level errors, so the Errors list is checked
                // before the reply is returned.
                if (result.Errors.Count > 0)
                {
                    throw new DivisionApiException(result.Errors);
                }
                return result;
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.BadRequest:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Runs the async version on the thread pool and blocks on it, so a failure surfaces as an
        /// AggregateException wrapping the original exception.
        /// </summary>
        public CreateDivisionResponse CreateDivision(string name)
        {
            return Task.Run(() => this.CreateDivisionAsync(name)).Result;
        }

        /// <summary>
        /// Unlike creation, errors in a successful reply raise a plain Exception, and a non-success
        /// status throws HttpRequestException through EnsureSuccessStatusCode instead of returning
        /// quietly.
        /// </summary>
        public async Task RemoveDivisionAsync(int divisionId, RemoveDivisionRequest.FilesActions filesAction)
        {
            CheckCredentials();

            RemoveDivisionRequest request = new RemoveDivisionRequest();
            request.Email = GetAuthEmail();
            request.Token = GetAuthToken();
            request.DivisionId = divisionId;
            request.FilesAction = filesAction;
            request.AppSecret = AppSecret;

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = await m_HttpClient.PostAsync(GetUriForEndpoint(Endpoints.RemoveDivision), content);
            if (response.IsSuccessStatusCode)
            {
                var resultJson = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<RemoveDivisionResponse>(resultJson);
                if (result.Errors.Count > 0)
                {
                    throw new Exception("Error while deleting division!");
                }
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.BadRequest:
                    break;
            }
            // Does nothing for a 2xx status and throws for any other, so this method has no null
            // result to check.
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Blocks on the async removal; Wait rethrows failures wrapped in AggregateException.
        /// </summary>
        public void RemoveDivision(int divisionId, RemoveDivisionRequest.FilesActions filesAction)
        {
            Task.Run(() => this.RemoveDivisionAsync(divisionId, filesAction)).Wait();
        }

        /// <summary>
        /// Goes through the shared synchronous helper, so errors in the reply throw
        /// DivisionApiException and a non-success status yields null.
        /// </summary>
        public UpdateDivisionResponse UpdateDivision(int divisionId, string name)
        {
            this.CheckCredentials();

            var request = new UpdateDivisionRequest
            {
                Email = this.GetAuthEmail(),
                Token = this.GetAuthToken(),
                AppSecret = AppSecret,
                DivisionId = divisionId,
                DivisionName = name,
            };
            return this.PostDivisionRequest<UpdateDivisionResponse>(Endpoints.UpdateDivision, request);
        }

        /// <summary>
        /// Read-modify-write. It fetches the current member emails and, only when the user is
        /// absent under a case-insensitive comparison, sends the whole list plus the new email.
        /// E.g. members [a, B] with user b sends nothing; with user c it sends [a, B, c].
        /// </summary>
        public void AssignMemberToDivision(string userEmail, int divisionId)
        {
            var emails = this.GetDivisionMemberEmails(divisionId);
            if (!emails.Contains(userEmail, StringComparer.OrdinalIgnoreCase))
            {
                this.SetMembers(divisionId, emails.Append(userEmail).ToArray());
            }
        }

        /// <summary>
        /// Calls SetMembers even when the user was not a member, sending the list without any
        /// case-insensitive match. If the division is not found, the list is empty and an empty
        /// member list is sent.
        /// </summary>
        public void UnassignMemberFromDivision(string userEmail, int divisionId)
        {
            var emails = this.GetDivisionMemberEmails(divisionId);
            this.SetMembers(divisionId, emails.Where(e => !string.Equals(e, userEmail, StringComparison.OrdinalIgnoreCase)).ToArray());
        }

        /// <summary>
        /// Finds the division in the full team list rather than calling GetDivision; returns an
        /// empty array when that list is null, which happens on a non-success status, or when no
        /// division has the id.
        /// </summary>
        private string[] GetDivisionMemberEmails(int divisionId)
        {
            var division = this.GetDivisionsForTeam()?.FirstOrDefault(d => d.Id == divisionId);
            return division == null ? new string[0] : division.Members.Select(m => m.Email).ToArray();
        }

        /// <summary>
        /// Same credential fields as the other requests plus the id; the result comes from
        /// PostDivisionRequest.
        /// </summary>
        public GetDivisionResponse GetDivision(int divisionId)
        {
            this.CheckCredentials();

            var request = new GetDivisionRequest
            {
                Email = this.GetAuthEmail(),
                Token = this.GetAuthToken(),
                AppSecret = AppSecret,
                DivisionId = divisionId,
            };
            return this.PostDivisionRequest<GetDivisionResponse>(Endpoints.GetDivision, request);
        }

        /// <summary>
        /// Shared synchronous path: it serializes the request, blocks on the POST and returns the
        /// typed reply. The BaseDivisionResponse constraint makes Errors available for the check,
        /// and any non-success status returns null.
        /// </summary>
        private TResponse PostDivisionRequest<TResponse>(string endpoint, BaseDivisionRequest request) where TResponse : BaseDivisionResponse
        {
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = this.m_HttpClient.PostAsync(this.GetUriForEndpoint(endpoint), content).Result;
            if (response.IsSuccessStatusCode)
            {
                var resultJson = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<TResponse>(resultJson);
                if (result.Errors.Count > 0)
                {
                    throw new DivisionApiException(result.Errors);
                }
                return result;
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.BadRequest:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Sends only the credential fields. It returns the Divisions array on success, throws a
        /// plain Exception when the reply lists errors, and returns null for a non-success status,
        /// which GetDivisionMemberEmails treats as having no matching division.
        /// </summary>
        public async Task<DivisionInformation[]> GetDivisionsForTeamAsync()
        {
            CheckCredentials();

            BaseDivisionRequest request = new BaseDivisionRequest();
            request.Email = GetAuthEmail();
            request.Token = GetAuthToken();
            request.AppSecret = AppSecret;

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = await m_HttpClient.PostAsync(GetUriForEndpoint(Endpoints.GetDivisionsForTeam), content);
            if (response.IsSuccessStatusCode)
            {
                var resultJson = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<GetDivisionsForTeamResponse>(resultJson);
                if (result.Errors.Count > 0)
                {
                    throw new Exception();
                }
                return result.Divisions;
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.BadRequest:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Blocking wrapper used by the membership helpers; failures arrive wrapped in
        /// AggregateException.
        /// </summary>
        public DivisionInformation[] GetDivisionsForTeam()
        {
            return Task.Run(() => this.GetDivisionsForTeamAsync()).Result;
        }

        /// <summary>
        /// Sends the complete member list for the division. Errors in a successful reply throw
        /// DivisionApiException, and EnsureSuccessStatusCode throws for a non-success status.
        /// </summary>
        public void SetMembers(int divisionId, string[] emails)
        {
            this.CheckCredentials();

            var request = new SetMembersRequest
            {
                Email = this.GetAuthEmail(),
                Token = this.GetAuthToken(),
                AppSecret = AppSecret,
                DivisionId = divisionId,
                MemberEmails = emails,
            };

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = this.m_HttpClient.PostAsync(this.GetUriForEndpoint(Endpoints.SetMembers), content).Result;
            if (response.IsSuccessStatusCode)
            {
                var resultJson = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<BaseDivisionResponse>(resultJson);
                if (result.Errors.Count > 0)
                {
                    throw new DivisionApiException(result.Errors);
                }
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.BadRequest:
                    break;
            }
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Uses credentials passed as arguments instead of the delegates, skips CheckCredentials
        /// and sets no AppSecret. It returns the folder id from the reply without inspecting its
        /// Errors list, or null for any non-success status.
        /// </summary>
        public string CreateDivisionFolder(string email, string token, int divisionId)
        {
            CreateDivisionFolderRequest request = new CreateDivisionFolderRequest()
            {
                Email = email,
                Token = token,
                DivisionId = divisionId
            };

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = this.m_HttpClient.PostAsync(this.GetUriForEndpoint(Endpoints.CreateDivisionFolder), content).Result;
            if (response.IsSuccessStatusCode)
            {
                var resultJson = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<CreateDivisionFolderResponse>(resultJson);
                return result.FolderId;
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    break;
                case HttpStatusCode.PaymentRequired:
                    break;
                case HttpStatusCode.Forbidden:
                    break;
                case HttpStatusCode.BadRequest:
                    break;
            }
            return null;
        }
    }
}
