using System;

namespace DORLALIA.Services.Foundation.AzureQueue
{
    /// <summary>
    /// A message for a named queue.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class BaseQueueMessage
    {
        public string QueueName { get; set; }

        public BaseQueueMessage(string queueName)
        {
            this.QueueName = queueName;
        }
    }
}
