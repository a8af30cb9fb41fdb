/*
 * Carries one employee's picture in several forms: two strings, a file name and raw bytes, along
 * with a file ID and a Modified flag that starts false.
 */
namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class EmployeePicture
    {
        public EmployeePicture()
        {
            Modified = false;
        }

        public int EmployeeID { get; set; }

        public string Content { get; set; }

        public string PictureByte { get; set; }

        public string FileName { get; set; }

        public byte[] ImageContent { get; set; }

        public int FileID { get; set; }

        public bool Modified { get; set; }
    }
}
