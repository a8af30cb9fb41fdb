// Stand-in for the company's ESS server: its Media service (tokens for the media services), the
// media services' video upload and stream, and the file pages that serve board images and
// attachments.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace EssServer.Services
{
    public class MediaService : ServiceBase
    {
        public MediaService(EssData data)
            : base(data)
        {
        }

        /// <summary>
        /// A token the video upload and stream take (as "Bearer TOKEN" or "Bearer=TOKEN").
        /// </summary>
        public string GenerateToken(ActiveSession session)
        {
            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            Data.MediaTokens.Add(token);
            return token;
        }

        /// <summary>
        /// POST media/{uuid}: the video of the post waiting for it, with a token and the
        /// subscription key; the post's video then processes for VideoProcessingSeconds.
        /// </summary>
        public static async Task<IResult> UploadVideo(EssData data, HttpContext context, string uuid)
        {
            if (!HasToken(data, context) || context.Request.Headers["Ocp-Apim-Subscription-Key"] != (data.SystemOptions.MediaServicesSubscriptionKey ?? ""))
                return Results.Unauthorized();
            IFormCollection form = await context.Request.ReadFormAsync();
            lock (data)
            {
                BoardPostRecord post = data.BoardPosts.FirstOrDefault(p => p.VideoUuid == uuid);
                if (post == null || form.Files.Count == 0)
                    return Results.NotFound();
                post.VideoUploaded = DateTime.Now;
                return Results.Ok();
            }
        }

        /// <summary>
        /// GET media/{uuid}: the stream of an available video, for a token.
        /// </summary>
        public static IResult StreamVideo(EssData data, HttpContext context, string uuid)
        {
            if (!HasToken(data, context))
                return Results.Unauthorized();
            lock (data)
            {
                BoardPostRecord post = data.BoardPosts.FirstOrDefault(p => p.VideoUuid == uuid && p.VideoUploaded.HasValue);
                return post == null ? Results.NotFound() : Results.Text("#EXTM3U\n#EXT-X-ENDLIST\n", "application/dash+xml");
            }
        }

        static bool HasToken(EssData data, HttpContext context)
        {
            string header = context.Request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer") && data.MediaTokens.Contains(header.Substring(6).TrimStart(' ', '='));
        }

        /// <summary>
        /// GET services/image.aspx?session=KEY or the Session's JSON&amp;fileid=N: a file, for a
        /// live session.
        /// </summary>
        public static IResult Image(EssData data, string session, int fileid)
        {
            string key = session != null && session.TrimStart().StartsWith("{") ? (string)JObject.Parse(session)["SessionKey"] : session;
            if (data.Sessions.Find(key) == null)
                return Results.Unauthorized();
            return File(data, fileid);
        }

        /// <summary>
        /// GET services/Attachments/CommunicationAttachment.aspx?data=N&amp;fileName=NAME.
        /// </summary>
        public static IResult File(EssData data, int fileID)
        {
            BoardFileRecord file;
            lock (data)
                file = data.BoardFiles.FirstOrDefault(f => f.FileID == fileID);
            if (file == null)
                return Results.NotFound();
            return Results.File(Convert.FromBase64String(file.Content), "image/" + Path.GetExtension(file.FileName).TrimStart('.'), file.FileName);
        }
    }
}
