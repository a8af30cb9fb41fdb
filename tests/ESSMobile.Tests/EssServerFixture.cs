using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using EssServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xunit;

namespace ESSMobile.Tests
{
    /// <summary>
    /// The ESS server stand-in, started in this process on a free 127.0.0.1 port with its own
    /// data.json; Data is its live, in-memory data.
    /// </summary>
    public class EssServerFixture : IAsyncLifetime
    {
        WebApplication app;

        public EssData Data { get; private set; }

        /// <summary>
        /// The server's base URL, as a user enters it: http://127.0.0.1:PORT/ESS/
        /// </summary>
        public string Url { get; private set; }

        public HttpClient Client { get; } = new HttpClient();

        public async Task InitializeAsync()
        {
            app = Program.Build(new[] { "--port", "0" });
            await app.StartAsync();

            Data = app.Services.GetRequiredService<EssData>();
            Url = app.Urls.First() + "/ESS/";
        }

        public async Task DisposeAsync()
        {
            Client.Dispose();
            await app.DisposeAsync();
        }

        /// <summary>
        /// Posts body as JSON to "Service/Operation", as the app's ServiceManager does.
        /// </summary>
        public Task<HttpResponseMessage> PostAsync(string operation, object body)
        {
            return Client.PostAsync(Url + "services/" + operation, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
        }
    }
}
