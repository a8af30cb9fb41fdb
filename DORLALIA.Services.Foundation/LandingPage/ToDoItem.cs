/*
 * Represents one to-do entry owned by a user, with its ID, text content, due date and completion
 * flag, all plain get/set properties with no checks.
 */
using System;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [T4TS.TypeScriptInterface]
    public class ToDoItem
    {
        public int ToDoID
        {
            get;
            set;
        }

        public int UserID
        {
            get;
            set;
        }

        public string Content
        {
            get;
            set;
        }

        public DateTime DueDate
        {
            get;
            set;
        }

        public bool IsComplete
        {
            get;
            set;
        }
    }
}
