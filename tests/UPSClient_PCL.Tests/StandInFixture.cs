using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using UpsApiStandIn;
using UPSClient_PCL.Models;
using UPSClient_PCL.src;
using Xunit;

namespace UPSClient_PCL.Tests
{
    /// <summary>
    /// Hosts the stand-in on BravarenUrls.LocalHost for every test in the "StandIn" collection.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        private readonly WebApplication m_App;

        public StandInFixture()
        {
            this.m_App = StandIn.Build(BravarenUrls.LocalHost);
            this.m_App.StartAsync().GetAwaiter().GetResult();
            this.Store = this.m_App.Services.GetRequiredService<Store>();
        }

        public Store Store { get; }

        public void Dispose()
        {
            this.m_App.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }

    [Collection("StandIn")]
    public abstract class StandInTests
    {
        protected StandInTests(StandInFixture fixture)
        {
            this.Fixture = fixture;
            BravarenUrls.Initialize(false, isLocal: true);
        }

        protected StandInFixture Fixture { get; }

        protected static string ApiUrl => BravarenUrls.UpsApiEndpoint;

        /// <summary>
        /// A new account, signed up through AccountClient.
        /// </summary>
        protected static (string Email, string Token) SignUp(string password = "secret")
        {
            var email = $"{Guid.NewGuid():N}@x.test";
            var response = new AccountClient(ApiUrl).SignUp(new SignUpRequest { Email = email, Password = password });
            return (response.Email, response.Token);
        }

        protected T WaitFor<T>(Func<Store, T> find) where T : class
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                lock (this.Fixture.Store)
                {
                    var found = find(this.Fixture.Store);
                    if (found != null)
                        return found;
                }
                Thread.Sleep(50);
            }
            return null;
        }
    }
}
