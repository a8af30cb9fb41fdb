// Stand-in for the company's ESS server: its stored files (documents, attachments), kept as plain
// files in the "files" folder of the data folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace EssServer
{
    public partial class EssData
    {
        /// <summary>
        /// The data folder beside the data file, set at load.
        /// </summary>
        [JsonIgnore]
        public string DataFolder { get; set; }

        public List<StoredFile> Files { get; set; } = new List<StoredFile>();

        public StoredFile FindFile(int fileID)
        {
            return Files.FirstOrDefault(f => f.FileID == fileID);
        }

        /// <summary>
        /// The bytes of a stored file, or null when it is unknown or missing from the folder.
        /// </summary>
        public byte[] ReadFile(int fileID)
        {
            StoredFile file = FindFile(fileID);
            string path = file == null || DataFolder == null ? null : Path.Combine(DataFolder, "files", file.FileName);
            return path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }

    /// <summary>
    /// A file by its ID; FileName is both its name for the app and its name in the files folder.
    /// </summary>
    public class StoredFile
    {
        public int FileID { get; set; }
        public string FileName { get; set; }
    }
}
