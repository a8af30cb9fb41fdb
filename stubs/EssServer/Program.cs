// Stand-in for the company's ESS server: it answers the operations the app's proxies post, from the
// data file it loads at start (data.json beside it, or --data FILE) and keeps in memory.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace EssServer
{
    /// <summary>
    /// Listens on 127.0.0.1. The port comes from the first argument, "--port N" or ESS_PORT
    /// (default 5080; 0 picks a free one). Routes, all POST:
    /// /ESS/services/{Service}/{Operation} with a JSON object whose properties are the operation's
    /// parameters (see ServiceDispatcher), and /ESS/admin/expire?session=KEY, which ends a session.
    /// The file pages and the media services' video upload and stream: see MediaService.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Builds the server without starting it, so tests can start it in their own process. The
        /// loaded data is registered as a singleton EssData.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("ESS_PORT") ?? "5080";
            string dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                    port = args[++i];
                else if (args[i] == "--data" && i + 1 < args.Length)
                    dataPath = args[++i];
                else if (i == 0 && int.TryParse(args[i], out _))
                    port = args[i];
            }

            EssData data = EssData.Load(dataPath);

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.AddSingleton(data);

            var app = builder.Build();
            app.Urls.Add("http://127.0.0.1:" + port);

            var dispatcher = new ServiceDispatcher(data);
            app.MapPost("/ESS/services/{service}/{operation}", (HttpContext context, string service, string operation) => dispatcher.Handle(context, service, operation));
            app.MapGet("/ESS/services/image.aspx", (string session, int fileid) => Services.MediaService.Image(data, session, fileid));
            app.MapGet("/ESS/services/Attachments/CommunicationAttachment.aspx", ([Microsoft.AspNetCore.Mvc.FromQuery(Name = "data")] int fileID) => Services.MediaService.File(data, fileID));
            app.MapPost("/ESS/media/{uuid}", (HttpContext context, string uuid) => Services.MediaService.UploadVideo(data, context, uuid));
            app.MapGet("/ESS/media/{uuid}", (HttpContext context, string uuid) => Services.MediaService.StreamVideo(data, context, uuid));
            // A relative upload URL in the data (SystemOptions.MediaServicesUploadURL) is this server's own.
            app.Lifetime.ApplicationStarted.Register(() => data.SystemOptions.MediaServicesUploadURL = data.SystemOptions.MediaServicesUploadURL == null ? null : new Uri(new Uri(app.Urls.First() + "/ESS/"), data.SystemOptions.MediaServicesUploadURL).ToString().Replace("%7B0%7D", "{0}"));
            app.MapPost("/ESS/admin/expire", (string session) => data.Sessions.Expire(session) ? Results.Ok() : Results.NotFound());

            return app;
        }
    }
}
