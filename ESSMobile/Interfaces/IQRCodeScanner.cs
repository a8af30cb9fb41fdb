/*
 * Scans a QR code asynchronously and returns the result as text.
 */
using System.Threading.Tasks;

namespace ESSMobile.Interfaces
{
    public interface IQRCodeScanner
    {
        Task<string> ScanAsync();
    }
}
