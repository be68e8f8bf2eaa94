/*
 * Wraps a set of account endpoints behind blocking methods. Each method serializes its request
 * object to JSON, POSTs it to the base URL plus a fixed relative path, and waits for the reply.
 * The base URL and an optional timeout are set once in the constructor and read by every method.
 * Nothing else carries over between calls, since each method creates and disposes its own
 * HttpClient. Methods that return data give back null on a non-success status, the bool methods
 * report only whether the status was 2xx, and SetMoreDetails throws instead.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using UPSClient_PCL.Models;
using UPSClient_PCL.src.Models;
using UPSWebSite.Api.Models;

namespace UPSClient_PCL
{
    public class AccountClient
    {

        /// <summary>
        /// Relative endpoint paths, appended directly to _apiUrl; a leading slash here would put a
        /// double slash into the combined address.
        /// </summary>
        private const string StartTrialPath = "Account/StartTrial";
        private const string SignUpPath = "Account/SignUp";
        private const string SignInPath = "Account/SignIn";
        private const string CreateAndAssignDrive365OrganizationFolderPath = "Account/CreateAndAssignDrive365OrganizationFolder";
        private const string SetMoreDetailsPath = "Account/SetMoreDetails";
        private const string StartBusinessTrialFromStandardTrialPath = "Account/StartBusinessTrialFromStandardTrial";
        private const string StartBusinessTrialPath = "Account/StartBusinessTrial";
        private const string CancelBusinessTrialPath = "Account/CancelBusinessTrial";

        /// <summary>
        /// Base address used when no apiUrl is passed; it already ends in the slash that the
        /// constructor adds to supplied values.
        /// </summary>
        private readonly string _apiUrl = "https://subscriptions.example/ups/api/";
        /// <summary>
        /// Timeout in whole seconds for each request's HttpClient; 0 or any negative value keeps
        /// the HttpClient default of 100 seconds.
        /// </summary>
        private int _timeOutInSeconds = 0;

        /// <summary>
        /// Calling new AccountClient() with no arguments binds here rather than to the
        /// optional-parameter overload, which leaves the default base URL and a zero timeout.
        /// </summary>
        public AccountClient() { }
        public AccountClient(string apiUrl = null, int timeOutInSeconds = 0)
        {
            // A null apiUrl keeps the default base address; any other value replaces it wholesale.
            if (apiUrl != null)
            {
                this._apiUrl = apiUrl;

                // Guarantees a trailing slash so the path constants append cleanly: .../api
                // becomes .../api/, and SignIn then targets .../api/Account/SignIn; a value
                // already ending in a slash is left unchanged.
                if (!this._apiUrl.EndsWith("/", StringComparison.Ordinal))
                    this._apiUrl += "/";
            }

            // Stored as given, even when apiUrl was null; each method ignores it unless it is
            // above zero.
            this._timeOutInSeconds = timeOutInSeconds;
        }

        /// <summary>
        /// Returns the deserialized StartTrialResponse on a 2xx status, or null for any other
        /// status; network errors and timeouts surface as an AggregateException from the blocking
        /// .Result calls.
        /// </summary>
        public StartTrialResponse StartTrial(StartTrialRequest request)
        {
            // A fresh client per call, disposed on every exit path including the early return, so
            // the timeout set below affects only this request.
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                // The timeout must be set before the client sends anything; new TimeSpan(0, 0, 45)
                // gives 45 seconds, and larger counts roll into minutes, so 90 gives 1:30.
                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + StartTrialPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    // The body is read as a string and then mapped onto StartTrialResponse; with
                    // Newtonsoft's defaults, JSON fields that have no matching property are
                    // ignored.
                    return JsonConvert.DeserializeObject<StartTrialResponse>(json);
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

                // Every non-success status reaches this point, so 400, 401, 402, 403 and all other
                // failures give the caller the same null.
                return null;
            }
        }

        /// <summary>
        /// Same flow as StartTrial against SignUpPath, returning a SignUpResponse on 2xx and null
        /// otherwise.
        /// </summary>
        public SignUpResponse SignUp(SignUpRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + SignUpPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<SignUpResponse>(json);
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

        /// <summary>
        /// Same flow against SignInPath; null means the server answered with a non-success status,
        /// while transport failures throw instead.
        /// </summary>
        public SignInResponse SignIn(SignInRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + SignInPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<SignInResponse>(json);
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

        /// <summary>
        /// Same flow against CreateAndAssignDrive365OrganizationFolderPath, mapping a 2xx body onto
        /// CreateDrive365FolderResponse.
        /// </summary>
        public CreateDrive365FolderResponse CreateAndAssignDrive365OrganizationFolder(CreateDrive365FolderRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + CreateAndAssignDrive365OrganizationFolderPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<CreateDrive365FolderResponse>(json);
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

        /// <summary>
        /// Reads no reply body and signals failure by throwing rather than through a return value.
        /// </summary>
        public void SetMoreDetails(SetMoreDetailsRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + SetMoreDetailsPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    return;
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
                // Reached only on a non-success status, so this always throws an
                // HttpRequestException whose message includes the status; the using block still
                // disposes the client as the exception leaves.
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Decides purely from the status code: true for any 2xx and false for any other status,
        /// without reading the body.
        /// </summary>
        public bool StartBusinessTrialFromStandardTrial(StartBusinessTrialFromStandardTrialRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + StartBusinessTrialFromStandardTrialPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    return true;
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

                // All non-success statuses fold into false, while a timeout or network failure
                // throws rather than returning false.
                return false;
            }
        }

        /// <summary>
        /// Same status-only pattern, posting a BusinessTrialRequest to StartBusinessTrialPath.
        /// </summary>
        public bool StartBusinessTrial(BusinessTrialRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + StartBusinessTrialPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    return true;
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

                return false;
            }
        }

        /// <summary>
        /// Takes the same BusinessTrialRequest type as StartBusinessTrial but posts it to
        /// CancelBusinessTrialPath; true means the server answered 2xx.
        /// </summary>
        public bool CancelBusinessTrial(BusinessTrialRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + CancelBusinessTrialPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    return true;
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

                return false;
            }
        }
    }
}
