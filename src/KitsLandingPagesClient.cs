/*
 * Fetches kit information for an app code from the kit-management service with HTTP GET, and turns
 * a 200 reply into a KitModel. The constructor fixes the base address, beta or live, and an
 * optional timeout once. GetStableKit appends the app code to that address, blocks until the reply
 * arrives, and returns null for any other status.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using UPSClient_PCL.Models;
using System.Net;

namespace UPSClient_PCL
{
    
    public class KitsLandingPagesClient
    {
        private const string BetaApiUrl = "https://beta.scheduling.example/kitmanagement/api/kits/";
        private const string LiveApiUrl = "https://www.scheduling.example/kitmanagement/api/kits/";

        /// <summary>
        /// Zero or less keeps HttpClient's default timeout.
        /// </summary>
        int _timeOutInSeconds;
        
        readonly string _apiUrl = "";
       

        public KitsLandingPagesClient(bool useBeta, int timeOutInSeconds = 0)
        {
            if (useBeta)
            {

                _apiUrl = BetaApiUrl;
            }
            else
            {
                _apiUrl = LiveApiUrl;
            }

            _timeOutInSeconds = timeOutInSeconds;
        }

        public KitsLandingPagesClient()
        {

        }


        public KitModel GetStableKit(string appCode)
        {
            using (var client = new HttpClient())
            {
                if (_timeOutInSeconds > 0)
                    client.Timeout = new TimeSpan(0, 0, _timeOutInSeconds);

                var response = client.GetAsync(_apiUrl+appCode).Result;


                if (response.StatusCode.Equals(HttpStatusCode.OK))
                {

                    return JsonConvert.DeserializeObject<KitModel>(response.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    // Every case only breaks, so 204, 400 and any other non-200 status all end at
                    // return null.
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.NoContent:
                            break;
                        case HttpStatusCode.BadRequest:
                            break;
                        default:
                            break;
                    }
                }

                return null;
            }
        }


    }
}
