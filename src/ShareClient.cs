/*
 * Posts share requests to a sharing service and reports each outcome as a boolean. Each call
 * creates and disposes its own HttpClient and applies the configured timeout only when it is
 * positive. Exceptions from the POST or from parsing become false, so a failed call and a negative
 * answer look the same to callers.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

using UPSClient_PCL.Models;

namespace UPSClient_PCL.src
{
    public class ShareClient
    {
        private const string SharePath = "Share/SendEmail";
        private const string IsFileSharedWithPath = "Share/IsFileSharedWith";

        private int _timeOutInSeconds;
        private readonly string _apiUrl = "https://www.app-host.example/ups/api/";

        /// <summary>
        /// A non-null apiUrl replaces the default and gets a trailing slash if missing, because
        /// paths are joined by string concatenation; a timeout of 0 or less keeps HttpClient's
        /// default.
        /// </summary>
        public ShareClient(string apiUrl = null, int timeOutInSeconds = 0)
        {
            if (apiUrl != null) {
                _apiUrl = apiUrl;
                if (!_apiUrl.EndsWith("/", StringComparison.Ordinal)) _apiUrl += "/";
            }
            _timeOutInSeconds = timeOutInSeconds;
        }

        /// <summary>
        /// Returns true only for a 2xx status; the response body is never read.
        /// </summary>
        public bool Share(ShareRequest request)
        {
            using (var httpClient = new HttpClient())
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                // The value is whole seconds, e.g. 30 gives a 30-second timeout.
                if ( _timeOutInSeconds > 0 )
                    httpClient.Timeout = new TimeSpan( 0, 0, _timeOutInSeconds );

                try {
                    var responseMessage = httpClient.PostAsync ( _apiUrl + SharePath, content ).GetAwaiter().GetResult();
                    if ( responseMessage.IsSuccessStatusCode ) {
                        return true;
                        }
                    } catch ( Exception ) {
                        return false;
                    }

                return false;
            }
        }
        /// <summary>
        /// Parses the body as a JSON boolean, so a body of true returns true. A non-2xx status, a
        /// timeout or an unparsable body all return false.
        /// </summary>
        public bool IsFileSharedWith(string email, string token, string fileId, string toEmail)
        {
            using (var httpClient = new HttpClient())
            {
                var request = new IsFileSharedWithRequest
                {
                    Email = email,
                    Token = token,
                    FileId = fileId,
                    ToEmail = toEmail
                };

                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                if ( _timeOutInSeconds > 0 )
                    httpClient.Timeout = new TimeSpan( 0, 0, _timeOutInSeconds );

                try {
                    var responseMessage = httpClient.PostAsync(_apiUrl + IsFileSharedWithPath, content).Result;
                    if (responseMessage.IsSuccessStatusCode){
                        var responseObjectString = responseMessage.Content.ReadAsStringAsync().Result;
                        return JsonConvert.DeserializeObject<bool>(responseObjectString);
                    }
                } catch ( Exception ) {
                    return false;
                }

                return false;
            }
        }
    }
}
