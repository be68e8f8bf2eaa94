/*
 * Sends account-tracking and onboarding analytics as JSON POSTs over two long-lived HttpClient
 * instances, one for the UPS API base URL and one for the HTrack base URL. Tracking-id calls check
 * email and token first, throw on HTTP or network failure, and come in three shapes: async, a
 * Task.Run wrapper that blocks, and a direct blocking version. Onboarding and generate-project
 * tracking never throw: failures are caught and dropped, and the synchronous TrackOnboardingEvent
 * overloads start the request in the background and return at once. The provider-based overload
 * needs SetUserInformationProvider called first, or the event is lost.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UPSClient_PCL.src.Errors;
using UPSClient_PCL.src.Models.Onboarding;
using UPSClient_PCL.src.Models.Tracking;

namespace UPSClient_PCL.src
{
    public sealed class TrackingClient
    {
        /// <summary>
        /// The first three paths are joined to BravarenUrls.UpsApiEndpoint, and the last two to
        /// BravarenUrls.HTrackApiEndpoint.
        /// </summary>
        public const string GetAccountTrackingIdEndpoint = "Tracking/GetAccountTrackingId";
        public const string GetAccountTrackingIdByAccountIdEndpoint = "Tracking/_GetAccountTrackingIdByAccountId";
        public const string LogAccountTrackingIdEndpoint = "Tracking/LogAccountTrackingId";
        public const string TrackOnboardingEventEndpoint = "TrackOnboardingEvent";
        public const string TrackGenerateProjectRequestEndpoint = "TrackGenerateProjectRequest";
        /// <summary>
        /// Used for the three UPS API tracking-id endpoints, whose errors reach the caller.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Used only for the HTrack endpoints, whose calls swallow every error; it is a separate
        /// instance with the same timeout as _httpClient.
        /// </summary>
        private readonly HttpClient _hTrackHttpClient;
        /// <summary>
        /// Supplies platform, login state and credentials to the provider-based
        /// TrackOnboardingEvent; it is null until SetUserInformationProvider is called and can be
        /// replaced at any time.
        /// </summary>
        private AbstractUserInformationProvider _userInformationProvider;
        /// <summary>
        /// A null timeout gives both clients 30 seconds; a request that exceeds it fails with
        /// TaskCanceledException while the caller's token is still uncancelled.
        /// </summary>
        public TrackingClient(TimeSpan? timeout = null)
        {
            _httpClient = new HttpClient
            {
                Timeout = timeout ?? TimeSpan.FromSeconds(30)
            };

            _hTrackHttpClient = new HttpClient
            {
                Timeout = timeout ?? TimeSpan.FromSeconds(30)
            };
        }
        public void SetUserInformationProvider(AbstractUserInformationProvider userInformationProvider)
        {
            _userInformationProvider = userInformationProvider;
        }

        /// <summary>
        /// Posts email and token and returns AccountTrackingId from the JSON reply.
        /// ArgumentException from validation escapes unwrapped because it is thrown before the try.
        /// Every failure inside the try, including cancellation and timeout, is rethrown as a plain
        /// Exception, except DNS failures, which become DnsResolutionException.
        /// </summary>
        public async Task<Guid> GetAccountTrackingIdAsync(string email, string token, CancellationToken cancellationToken = default)
        {
            EnsureValidParameters(email, token);

            var request = new GetAccountTrackingIdRequest
            {
                Email = email,
                Token = token,
            };

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                // Path.Combine adds the platform directory separator only when the base URL does
                // not already end with a separator character.
                var url = Path.Combine(BravarenUrls.UpsApiEndpoint, GetAccountTrackingIdEndpoint);

                using (var response = await _httpClient.PostAsync(url, content, cancellationToken))
                {
                    // A non-2xx status throws HttpRequestException here, which the catch below
                    // wraps.
                    response.EnsureSuccessStatusCode();
                    var responseContent = await response.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<GetAccountTrackingIdResponse>(responseContent);

                    return result.AccountTrackingId;
                }

            } catch (Exception ex) {
                // Only an HttpRequestException whose inner exception is a WebException with
                // NameResolutionFailure status is mapped, so callers can tell an unresolvable host
                // apart from other errors.
                if (ex is HttpRequestException httpEx)
                {
                    var innerException = httpEx.InnerException as WebException;
                    if (innerException != null && innerException.Status == WebExceptionStatus.NameResolutionFailure)
                    {
                        throw new DnsResolutionException(httpEx);
                    }
                }
                throw new Exception("Error fetching user tracking ID: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the async version on a thread-pool thread and blocks until it ends, so its awaits
        /// do not resume on the caller's synchronization context. GetResult rethrows the original
        /// exception, not an AggregateException. No cancellation token is passed, so only the
        /// client timeout bounds the wait.
        /// </summary>
        public Guid GetAccountTrackingId(string email, string token)
        {
            return Task.Run(() => GetAccountTrackingIdAsync(email, token)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocking variant: a network failure or timeout surfaces from .Result as
        /// AggregateException and is wrapped like any other error in a plain Exception, with no
        /// DnsResolutionException mapping.
        /// </summary>
        public Guid GetAccountTrackingIdSync(string email, string token)
        {
            EnsureValidParameters(email, token);

            var request = new GetAccountTrackingIdRequest
            {
                Email = email,
                Token = token,
            };

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var url = Path.Combine(BravarenUrls.UpsApiEndpoint, GetAccountTrackingIdEndpoint);

                using (var response = _httpClient.PostAsync(url, content).Result)
                {
                    response.EnsureSuccessStatusCode();
                    var responseContent = response.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<GetAccountTrackingIdResponse>(responseContent);
                
                    return result.AccountTrackingId;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error fetching user tracking ID: " + ex.Message, ex);

            }
        }

        /// <summary>
        /// Posts the tracking id to link to the account; it checks only the success status and does
        /// not read the response body.
        /// </summary>
        public async Task LogAccountTrackingIdAsync(string email, string token, Guid accountTrackingId, CancellationToken cancellationToken = default)
        {
            EnsureValidParameters(email, token);

            var request = new LogAccountTrackingIdRequest
            {
                Email = email,
                Token = token,
                TrackingId = accountTrackingId,
            };

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var url = Path.Combine(BravarenUrls.UpsApiEndpoint, LogAccountTrackingIdEndpoint);

                using (var response = await _httpClient.PostAsync(url, content, cancellationToken))
                {
                    response.EnsureSuccessStatusCode();
                }
            } catch (TaskCanceledException) when (cancellationToken.IsCancellationRequested) {
                return;
            } catch (Exception ex) {
                throw new Exception("Error logging user tracking ID: " + ex.Message, ex);
            }
        }

        public void LogAccountTrackingId(string email, string token, Guid accountTrackingId)
        {
            Task.Run(() => LogAccountTrackingIdAsync(email, token, accountTrackingId)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocking variant using .Result and the same plain Exception wrapper for every failure,
        /// cancellation included.
        /// </summary>
        public void LogAccountTrackingIdSync(string email, string token, Guid accountTrackingId)
        {
            EnsureValidParameters(email, token);

            var request = new LogAccountTrackingIdRequest
            {
                Email = email,
                Token = token,
                TrackingId = accountTrackingId,
            };

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var url = Path.Combine(BravarenUrls.UpsApiEndpoint, LogAccountTrackingIdEndpoint);

                using (var response = _httpClient.PostAsync(url, content).Result)
                {
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error logging user tracking ID: " + ex.Message, ex);

            }
        }

        /// <summary>
        /// Unlike the email-based calls, it runs no EnsureValidParameters check, so accountId and
        /// securityToken are sent as given; every error, DNS failures included, is wrapped in a
        /// plain Exception.
        /// </summary>
        public async Task<Guid> GetAccountTrackingIdByAccountItAsync(int accountId, string securityToken, CancellationToken cancellationToken = default)
        {
            var request = new GetAccountTrackingIdByAccountIdRequest
            {
                AccountId = accountId,
                Token = securityToken,
            };

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var url = Path.Combine(BravarenUrls.UpsApiEndpoint, GetAccountTrackingIdByAccountIdEndpoint);

                using (var response = await _httpClient.PostAsync(url, content, cancellationToken))
                {
                    response.EnsureSuccessStatusCode();
                    var responseContent = await response.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<GetAccountTrackingIdResponse>(responseContent);

                    return result.AccountTrackingId;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error fetching user tracking ID: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Only traces a warning and does not stop the caller, which then fails on the null
        /// provider and swallows that failure.
        /// </summary>
        private void WarnIfUserInformationProviderNull()
        {
            if (_userInformationProvider == null)
                Trace.TraceWarning("TrackingClient: call SetUserInformationProvider before tracking an onboarding event.");
        }

        /// <summary>
        /// Logged-in users are tracked by UPS email and token, others by the provider's TrackingId.
        /// With no provider set, reading Platform throws NullReferenceException, the catch swallows
        /// it and no event is sent.
        /// </summary>
        public void TrackOnboardingEvent(
            OnboardingSteps step,
            string eventName,
            Dictionary<string, string> parameters = null)
        {
            try
            {
                WarnIfUserInformationProviderNull();

                var platform = _userInformationProvider.Platform;

                if (_userInformationProvider.UserIsLoggedIn)
                {
                    var email = _userInformationProvider.UpsEmail;
                    var token = _userInformationProvider.UpsToken;

                    TrackOnboardingEvent(email, token, platform, step, eventName, parameters);
                }
                else
                {
                    var trackingId = _userInformationProvider.TrackingId;
                    TrackOnboardingEvent(trackingId, platform, step, eventName, parameters);
                }
            }
            catch (Exception)
            {
                // Do not throw
            }
        }

        /// <summary>
        /// Fire-and-forget: the task is started but never awaited, so the method returns before the
        /// POST ends and the caller never sees its outcome. The empty-name check here avoids
        /// scheduling a task that would do nothing.
        /// </summary>
        public void TrackOnboardingEvent(
            string email,
            string token,
            string platform,
            OnboardingSteps step,
            string eventName,
            Dictionary<string, string> parameters = null)
        {
            try
            {
                if (String.IsNullOrEmpty(eventName))
                    return;

                Task.Run(async () =>
                {
                    await TrackOnboardingEventAsync(email, token, platform, step, eventName, parameters);
                }).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Do not throw
            }
        }

        public void TrackOnboardingEvent(
            Guid trackingId,
            string platform,
            OnboardingSteps step,
            string eventName,
            Dictionary<string, string> parameters = null)
        {
            try
            {
                if (String.IsNullOrEmpty(eventName))
                    return;

                Task.Run(async () =>
                {
                    await TrackOnboardingEventAsync(trackingId, platform, step, eventName, parameters);
                }).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Do not throw
            }
        }

        /// <summary>
        /// Sends an event identified by email and token, leaving TrackingId null; the step is sent
        /// as its member name, so OnboardingSteps.CreateWithErix becomes "CreateWithErix".
        /// </summary>
        public async Task TrackOnboardingEventAsync(
            string email,
            string token,
            string platform,
            OnboardingSteps step,
            string eventName,
            Dictionary<string, string> parameters = null)
        {
            try
            {
                if (String.IsNullOrEmpty(eventName))
                    return;

                var request = new TrackOnboardingEventRequest
                {
                    Email = email,
                    Token = token,
                    Step = step.ToString(),
                    EventName = eventName,
                    Parameters = parameters,
                    Platform = platform,
                };
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var url = Path.Combine(BravarenUrls.HTrackApiEndpoint, TrackOnboardingEventEndpoint);

                // The response is disposed unread: neither status nor body is checked, and no
                // cancellation token is passed, so only the client timeout limits the wait.
                using (await _hTrackHttpClient.PostAsync(url, content)) { }
            }
            catch (Exception)
            {
                // Do not throw
            }
        }

        /// <summary>
        /// Anonymous counterpart: sends TrackingId instead of email and token, which stay null in
        /// the JSON.
        /// </summary>
        public async Task TrackOnboardingEventAsync(
            Guid trackingId,
            string platform,
            OnboardingSteps step,
            string eventName,
            Dictionary<string, string> parameters = null)
        {
            try
            {
                if (String.IsNullOrEmpty(eventName))
                    return;

                var request = new TrackOnboardingEventRequest
                {
                    TrackingId = trackingId,
                    Step = step.ToString(),
                    EventName = eventName,
                    Parameters = parameters,
                    Platform = platform,
                };
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                var url = Path.Combine(BravarenUrls.HTrackApiEndpoint, TrackOnboardingEventEndpoint);

                using (await _hTrackHttpClient.PostAsync(url, content)) { }
            }
            catch (Exception)
            {
                // Do not throw
            }
        }

        /// <summary>
        /// Posts the caller-built request as JSON with the security token in the query string, and
        /// swallows every failure.
        /// </summary>
        public async Task TrackGenerateProjectRequestAsync(TrackGenerateProjectRequest request, string securityToken)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                // UrlEncode escapes characters such as '&' or '+' that would break the query
                // value; because the query is the third Path.Combine part, a directory separator
                // is placed before the '?'.
                var url = Path.Combine(BravarenUrls.HTrackApiEndpoint, TrackGenerateProjectRequestEndpoint, "?securityToken=" + WebUtility.UrlEncode(securityToken));

                using (await _hTrackHttpClient.PostAsync(url, content)) { }
            }
            catch (Exception)
            {
                // Do not throw
            }
        }

        /// <summary>
        /// Whitespace-only values are rejected too, with an ArgumentException that names the bad
        /// parameter.
        /// </summary>
        private static void EnsureValidParameters(string email, string token)
        {
            if (string.IsNullOrWhiteSpace(email))
                throw new ArgumentException("Email cannot be null or empty.", nameof(email));

            if (string.IsNullOrWhiteSpace(token))
                throw new ArgumentException("Token cannot be null or empty.", nameof(token));
        }
    }
}
