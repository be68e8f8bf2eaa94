/*
 * Queries a template search service over GET and downloads images into memory, awaiting the HTTP
 * work instead of blocking. Each call uses its own HttpClient. Search builds a query string from
 * the request, applies the stored timeout only when it is positive, and returns the deserialized
 * list on success or null otherwise. DownloadImage fetches the given URL directly, without the API
 * root or the stored timeout. SuggestionList is a static list of category labels shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using UPSClient_PCL.Models.OnlineTemplates;

namespace UPSClient_PCL
{
    public class OnlineTemplatesClient
    {
        private readonly string _apiUrl = "https://www.planning-service.example/onlinetemplatesservice/api/";

        private const string SearchPath = "Search/";

        private readonly int _timeOutInSeconds;

        /// <summary>
        /// Static and mutable, so a single list is shared by all clients and any edit to it is seen
        /// everywhere.
        /// </summary>
        public static List<string> SuggestionList=new List<string> {
            "Construction",
            "Manufacturing",
            "Software",
            "Academia",
            "Marketing",
            "Event Planning",
            "PM Offices"
        };

        public OnlineTemplatesClient(string apiUrl = null, int timeOutInSeconds = 0)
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

        public async Task<List<SearchResponseModel>> Search(SearchRequestModel request)
        {
            using (var client = new HttpClient())
            {
                if (_timeOutInSeconds > 0)
                {
                    client.Timeout = new TimeSpan(0, 0, _timeOutInSeconds);
                }
                var path = _apiUrl + SearchPath;
                // Query is URL-encoded so spaces or "&" cannot break the query string; for
                // example, "Event Planning" is sent as "Event+Planning". Priority is interpolated
                // through its default ToString.
                var response = await client.GetAsync($"{path}?query={WebUtility.UrlEncode(request.Query)}&priority={request.Priority}");
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<SearchResponseModel>>(await response.Content.ReadAsStringAsync());
                }
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadRequest:
                        break;
                    case HttpStatusCode.NotFound:
                        break;
                }
                return null;
            }
        }
        public async Task<MemoryStream> DownloadImage(string url)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(url);
                // Only an exact 200 is accepted; another success code such as 204 also returns
                // null.
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    // After the copy, the stream's position is at its end, so a caller must reset
                    // Position to 0 before reading it. The caller owns and disposes the returned
                    // stream.
                    var ms = new MemoryStream();
                    using (var received = await response.Content.ReadAsStreamAsync())
                    {
                        await received.CopyToAsync(ms);
                    }
                    return ms;
                }
                return null;
            }
        }
    }
}
