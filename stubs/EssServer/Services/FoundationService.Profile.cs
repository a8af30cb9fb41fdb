// Stand-in for the company's ESS server: its Foundation service's employee profile picture, kept
// with the files that services/image.aspx serves.
using System.Linq;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace EssServer.Services
{
    public partial class FoundationService
    {
        /// <summary>
        /// Keeps the picture as the caller's profile picture and returns its file ID: the file of
        /// fileID is replaced when it is the caller's picture, else a new file is added (-1: none yet).
        /// </summary>
        public int SaveEmployeeProfile(ActiveSession session, int fileID, string imageBase64, string fileName)
        {
            EmployeeRecord employee = session.Employee;
            BoardFileRecord file = fileID > 0 && fileID == employee.FileID ? Data.BoardFiles.FirstOrDefault(f => f.FileID == fileID) : null;
            if (file == null)
            {
                file = new BoardFileRecord { FileID = Data.BoardFiles.Select(f => f.FileID).Concat(Data.Files.Select(f => f.FileID)).DefaultIfEmpty().Max() + 1 };
                Data.BoardFiles.Add(file);
            }
            file.FileName = fileName;
            file.Content = imageBase64;
            employee.FileID = file.FileID;
            return file.FileID;
        }

        /// <summary>
        /// The caller's profile picture, or null when none is kept.
        /// </summary>
        public EmployeePicture GetEmployeeProfilePicture(ActiveSession session)
        {
            BoardFileRecord file = Data.BoardFiles.FirstOrDefault(f => f.FileID == session.Employee.FileID);
            if (file == null)
                return null;

            return new EmployeePicture { EmployeeID = session.Employee.EmployeeID, FileID = file.FileID, FileName = file.FileName, Content = file.Content };
        }
    }
}
