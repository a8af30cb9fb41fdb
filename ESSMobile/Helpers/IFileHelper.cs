/*
 * Platform file operations: reading a file as a stream factory, finding the bundle path, saving
 * streams or files, and clearing discussion board images.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace ESSMobile.Helpers
{
    public interface IFileHelper
    {
        void DeleteDiscussionBoardImages();
        /// <summary>
        /// Returns a function rather than a stream, so each call of it can open the file anew.
        /// </summary>
        Func<Stream> GetFile(string filePath);
        string GetBundlePath();
        string SaveFileToDevice(string filePath, string fileName);
        Task SaveFile(Stream memoryStream, string fileName);
    }
}
