/*
 * Stand-in for the vendor's web API, not a rebuild of it. It serves on this machine the paths the
 * library's clients call, keeps its state in memory and computes every reply from the requests it
 * has seen. Sign-in is plain email, password and token, and nothing can be paid: every
 * subscription answers unpaid and store receipts are refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using UPSClient_PCL.Models;
using UPSClient_PCL.Models.OnlineTemplates;
using UPSClient_PCL.src;
using UPSClient_PCL.src.Models.Tracking;

namespace UpsApiStandIn
{
    public static class StandIn
    {
        public static readonly string[] ApiPrefixes = { "/ups/api/", "/upsbeta/api/" };

        private static readonly byte[] PlaceholderPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");

        public static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : BravarenUrls.LocalHost;
            var app = Build(url);
            Console.WriteLine($"UPS API stand-in listening on {url}");
            app.Run();
        }

        /// <summary>
        /// Builds the stand-in on url with a new, empty Store, which the app's services hand out.
        /// </summary>
        public static WebApplication Build(string url)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.AddSingleton<Store>();
            var app = builder.Build();
            var store = app.Services.GetRequiredService<Store>();

            UpsRoutes.Map(app, store);

            app.MapPost("/htrack/api/TrackOnboardingEvent", async (HttpRequest request) =>
            {
                var q = await ReadAsync<TrackOnboardingEventRequest>(request);
                lock (store)
                {
                    if ((q.Email != null || q.Token != null) && store.Auth(q.Email, q.Token) == null)
                        return Results.Unauthorized();
                    store.OnboardingEvents.Add(q);
                }
                var parameters = string.Join(", ", (q.Parameters ?? new Dictionary<string, string>()).Select(p => $"{p.Key}={p.Value}"));
                Console.WriteLine($"onboarding event: {q.Email ?? q.TrackingId.ToString()} {q.Platform} {q.Step} {q.EventName} {parameters}");
                return Results.Ok();
            });

            app.MapPost("/htrack/api/TrackGenerateProjectRequest", async (HttpRequest request) =>
            {
                var q = await ReadAsync<TrackGenerateProjectRequest>(request);
                lock (store)
                {
                    store.GenerateProjectRequests.Add(new GenerateProjectRecord { SecurityToken = request.Query["securityToken"], Request = q });
                }
                Console.WriteLine($"generate project request: {q.Email} {q.ProjectName} {q.InputTokens}+{q.OutputTokens} tokens");
                return Results.Ok();
            });

            var templates = JsonConvert.DeserializeObject<List<SearchResponseModel>>(ReadData("templates.json"));
            app.MapGet("/onlinetemplatesservice/api/Search", (HttpRequest request) =>
            {
                var query = request.Query["query"].ToString();
                var found = templates
                    .Where(t => (t.Name + "\n" + t.Description).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(t => new SearchResponseModel
                    {
                        Name = t.Name,
                        Description = t.Description,
                        MppUrl = t.MppUrl,
                        ImageUrl = $"{request.Scheme}://{request.Host}/onlinetemplatesservice/{t.ImageUrl}",
                    });
                return Json(found);
            });
            app.MapGet("/onlinetemplatesservice/images/{name}", (string name) => Results.File(PlaceholderPng, "image/png"));

            var kits = JsonConvert.DeserializeObject<Dictionary<string, KitModel>>(ReadData("kits.json"));
            app.MapGet("/kitmanagement/api/kits/{appCode}", (string appCode) =>
                kits.TryGetValue(appCode, out var kit) ? Json(kit) : Results.NoContent());

            return app;
        }

        public static async Task<T> ReadAsync<T>(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
        }

        public static IResult Json(object value, int statusCode = 200)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json", null, statusCode);
        }

        private static string ReadData(string name)
        {
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name));
        }
    }
}
