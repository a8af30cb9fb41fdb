/*
 * Describes a thumbnail job for a queue: a file name, a file ID and a maximum size.
 */
using DORLALIA.Services.Foundation.AzureQueue;

namespace DORLALIA.Services.Foundation.Image
{
    [T4TS.TypeScriptInterface]
    public class ThumbnailMessage : BaseQueueMessage
    {
        /// <summary>
        /// Passes a fixed queue name to BaseQueueMessage, so every instance targets the same queue.
        /// </summary>
        public ThumbnailMessage() : base("sf-thumbnail-queue")
        {
        }

        public string FileName
        {
            get;
            set;
        }

        public int FileId
        {
            get;
            set;
        }

        public int MaxSize
        {
            get;
            set;
        }
    }
}
