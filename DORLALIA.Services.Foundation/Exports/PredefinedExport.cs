/*
 * Lists one export choice by its ID and name, with a display order for arranging the choices.
 */
namespace DORLALIA.Services.Foundation.Exports
{
    [T4TS.TypeScriptInterface]
    public class PredefinedExport
    {
        public int TAExportID
        {
            get;
            set;
        }

        public int DisplayOrder
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
