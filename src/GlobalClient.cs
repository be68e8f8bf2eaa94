/*
 * Exposes the Global settings and team-migration endpoints by pairing each typed request with a
 * relative path and handing both to the inherited RequestResponse helpers. The sync and async
 * variants share the same path constants.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using UPSClient_PCL.Models;

namespace UPSClient_PCL
{
    public class GlobalClient : UPSClient
    {
        /// <summary>
        /// Relative endpoint paths passed to the base helpers, so the sync and async variants of an
        /// operation reach the same route.
        /// </summary>
        private const string GetSettingsPath = "Global/GetSettings";
        private const string SetSettingsPath = "Global/SetSettings";
        private const string MigratePath = "Global/Migrate";

        public GlobalClient(string apiUrl = null, int timeOutInSeconds = 0) : base(apiUrl, timeOutInSeconds)
        {
        }

        public SettingsResponse GetSettings(SettingsRequest request, int timeOutInSeconds = 0)
        {
            return RequestResponse<SettingsResponse>(request, GetSettingsPath, timeOutInSeconds);
        }

        public SettingsSetResponse SetSettings(SettingsSetRequest request, int timeOutInSeconds = 0)
        {
            return RequestResponse<SettingsSetResponse>(request, SetSettingsPath, timeOutInSeconds);
        }

        public async Task<SettingsResponse> GetSettingsAsync(SettingsRequest request, int timeOutInSeconds = 0)
        {
            return await RequestResponseAsync<SettingsResponse>(request, GetSettingsPath, timeOutInSeconds);
        }

        public async Task<SettingsSetResponse> SetSettingsAsync(SettingsSetRequest request, int timeOutInSeconds = 0)
        {
            return await RequestResponseAsync<SettingsSetResponse>(request, SetSettingsPath, timeOutInSeconds);
        }

        /// <summary>
        /// Builds its own request from the inherited _appSecret and the given team id rather than
        /// taking one from the caller. It always passes a timeout of 0.
        /// </summary>
        public MigrateResponse MigrateTeam(int teamId)
        {
            return RequestResponse<MigrateResponse>(new MigrateRequest {AppSecret = _appSecret, TeamId = teamId}, MigratePath, 0);
        }
    }
}
