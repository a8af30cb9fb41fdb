// Stand-in for the company's ESS server: its Foundation service's file download.
using System;

namespace EssServer.Services
{
    public partial class FoundationService
    {
        /// <summary>
        /// A stored file's bytes as base64; null when the ID is unknown or the file is missing.
        /// fileName is the app's name for it and is not used to find it.
        /// </summary>
        public string GetFile(ActiveSession session, string fileID, string fileName)
        {
            byte[] bytes = int.TryParse(fileID, out int id) ? Data.ReadFile(id) : null;
            return bytes == null ? null : Convert.ToBase64String(bytes);
        }
    }
}
