/*
 * Calls subscription endpoints using a base URL and timeout that are normalized exactly as in
 * AccountClient. Three methods block on .Result and report failure as null or false. The two async
 * methods await the call and catch every exception, so their callers never see a throw. Only
 * GetSubscriptionInfo accepts a per-call timeout, which takes precedence over the constructor
 * value.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UPSClient_PCL.Models;
using UPSClient_PCL.src.Models.MicrosoftStore;

namespace UPSClient_PCL
{
    public class SubscriptionClient
    {
        private const string GetSubscriptionDetailsPath = "Subscription/GetSubscriptionDetailsV2";
        private const string AddStoreSubscriptionPath = "Subscription/AddStoreSubscription";
        private const string UpdateStoreSubscriptionPath = "Subscription/UpdateStoreSubscription";
        private const string GetMicrosoftStoreTokenPath = "Subscription/GetMsToken";
        private const string SetMicrosoftStoreIdPath = "Subscription/SetMsId";

        private readonly string _apiUrl = "https://subscriptions.example/ups/api/";
        private int _timeOutInSeconds = 0;

        /// <summary>
        /// A non-null apiUrl gets a trailing slash appended if it lacks one; the timeout is stored
        /// without range checks.
        /// </summary>
        public SubscriptionClient(string apiUrl = null, int timeOutInSeconds = 0)
        {
            if (apiUrl != null)
            {
                this._apiUrl = apiUrl;

                if (!this._apiUrl.EndsWith("/", StringComparison.Ordinal))
                    this._apiUrl += "/";
            }

            this._timeOutInSeconds = timeOutInSeconds;
        }


        /// <summary>
        /// Returns the deserialized SubscriptionResponse on 2xx and null on any other status;
        /// transport failures throw an AggregateException.
        /// </summary>
        public SubscriptionResponse GetSubscriptionInfo(SubscriptionRequest request, int timeOutInSeconds = 0)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                // The argument wins over the stored value: with 5 here and 30 from the constructor
                // the request gets 5 seconds, passing 0 falls back to 30, and both at 0 leaves the
                // HttpClient default.
                if (timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, timeOutInSeconds);
                else if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + GetSubscriptionDetailsPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<SubscriptionResponse>(json);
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
        /// Returns false on any non-success status; on 2xx the result is the body's own true or
        /// false, not merely the status.
        /// </summary>
        public bool AddStoreSubscription(AddStoreSubscriptionRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + AddStoreSubscriptionPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    // Convert.ToBoolean parses the raw body case-insensitively, so true or False
                    // both work, while a quoted JSON string such as "true" or any other text
                    // throws FormatException.
                    return Convert.ToBoolean(json);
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
        /// Same pattern as AddStoreSubscription, posting to UpdateStoreSubscriptionPath and parsing
        /// the body as a boolean.
        /// </summary>
        public bool UpdateStoreSubscription(UpdateStoreSubscriptionRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var payload = JsonConvert.SerializeObject(request);
                StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                if (this._timeOutInSeconds > 0)
                    httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                var response = httpClient.PostAsync(this._apiUrl + UpdateStoreSubscriptionPath, content).Result;
                if (response.IsSuccessStatusCode)
                {
                    var json = response.Content.ReadAsStringAsync().Result;
                    return Convert.ToBoolean(json);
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
        /// Returns the token text from a 2xx reply, and null on a non-success status or on any
        /// exception, including timeouts and network errors.
        /// </summary>
        public async Task<string> GetMicrosoftStoreTokenFromUps(string upsEmail, string upsToken)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var request = new GetMicrosoftStoreTokenRequest
                    {
                        Email = upsEmail,
                        Token = upsToken
                    };
                    var payload = JsonConvert.SerializeObject(request);
                    StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");

                    if (this._timeOutInSeconds > 0)
                        httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                    var response = await httpClient.PostAsync(this._apiUrl + GetMicrosoftStoreTokenPath, content);
                    if (response.IsSuccessStatusCode)
                    {
                        var json = await response.Content.ReadAsStringAsync();
                        // Removes every double quote, not just the outer pair, so a JSON string
                        // body "abc" becomes abc; a null or empty body is returned unchanged.
                        if (!string.IsNullOrEmpty(json))
                            json = json.Replace("\"", "");
                        return json;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Completes normally whether the server accepts the id, rejects it, or the call throws, so
        /// the returned task carries no success signal.
        /// </summary>
        public async Task SetMicrosoftStoreId(string upsEmail, string upsToken, string microsoftStoreId)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var request = new SetMicrosoftStoreIdRequest
                    {
                        Email = upsEmail,
                        Token = upsToken,
                        MicrosoftStoreId = microsoftStoreId
                    };
                    var payload = JsonConvert.SerializeObject(request);
                    StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                    if (this._timeOutInSeconds > 0)
                        httpClient.Timeout = new TimeSpan(0, 0, this._timeOutInSeconds);

                    var response = await httpClient.PostAsync(this._apiUrl + SetMicrosoftStoreIdPath, content);
                    var isSuccessful = response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
