/*
 * Posts a request object as JSON to a path under a shared base URL, and turns a success reply into
 * the requested type, in a blocking form and an awaitable form. The base URL lives in one static
 * field, so the constructor and SetBeta both change it for every instance. The timeout comes from
 * the call, then from the instance, then from HttpClient's default, and a failure status gives
 * default(T).
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;
using System.Threading.Tasks;



namespace UPSClient_PCL
{
    public class UPSClient
    {
        private int _timeOutInSeconds;

        protected readonly string _appSecret = "YOUR_APP_SECRET";

        /// <summary>
        /// A non-null apiUrl gets a trailing slash if it lacks one, so a base ending in api becomes
        /// api/ and paths can be appended directly.
        /// </summary>
        public UPSClient(String apiUrl = null, int timeOutInSeconds = 0)
        {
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
        /// Makes a request to the secure system for a specific response type.
        /// </summary>
        /// <typeparam name="T">The DTO type.</typeparam>
        /// <param name="request">The Request object.</param>
        /// <param name="path">The request URI path.</param>
        public T RequestResponse<T>(object request, string path, int timeOutInSeconds = 0)
        {
            using var client = new HttpClient();

            var contents = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            // A per-call timeout above zero wins, and otherwise the instance's value is used. With
            // both at zero, HttpClient's default of 100 seconds applies.
            if (timeOutInSeconds > 0) client.Timeout = new TimeSpan(0, 0, timeOutInSeconds);
            else if (_timeOutInSeconds > 0) client.Timeout = new TimeSpan(0, 0, _timeOutInSeconds);

            // .Result blocks, and it wraps a timeout or network error in an AggregateException
            // that reaches the caller.
            var response = client.PostAsync(_apiUrl + path, contents).Result;

            if (response.IsSuccessStatusCode) return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
            else
            {
                // Every case only breaks, so any non-success status ends at default(T), which is
                // null for reference types.
                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.Unauthorized:
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                    case System.Net.HttpStatusCode.PaymentRequired:
                        break;
                    case System.Net.HttpStatusCode.BadRequest:
                        break;
                    default:
                        break;
                }
            }

            return default(T);

        }
        public async Task<T> RequestResponseAsync<T>(object request, string path, int timeOutInSeconds = 0)
        {
            using var client = new HttpClient();

            var contents = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            if (timeOutInSeconds > 0) client.Timeout = new TimeSpan(0, 0, timeOutInSeconds);
            else if (_timeOutInSeconds > 0) client.Timeout = new TimeSpan(0, 0, _timeOutInSeconds);

            // The call is awaited, so errors surface unwrapped, with a timeout arriving as
            // TaskCanceledException.
            var response = await client.PostAsync(_apiUrl + path, contents);

            if (response.IsSuccessStatusCode) return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
            else
            {
                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.Unauthorized:
                        break;
                    case System.Net.HttpStatusCode.Forbidden:
                        break;
                    case System.Net.HttpStatusCode.PaymentRequired:
                        break;
                    case System.Net.HttpStatusCode.BadRequest:
                        break;
                    default:
                        break;
                }
            }

            return default(T);

        }


        private static string _apiUrl = "https://www.scheduling.example/ups/api/";

        /// <summary>
        /// Stores apiUrl as given, without the trailing slash the constructor adds, so paths join
        /// onto it exactly.
        /// </summary>
        public static void SetBeta(string apiUrl)
        {
            _apiUrl = apiUrl;
        }

    }
}
