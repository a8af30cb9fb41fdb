/*
 * Reads a named asset asynchronously and returns its contents as a string.
 */
using System.Threading.Tasks;

namespace ESSMobile.Interfaces
{
    public interface IAssetHelper
    {
        Task<string> ReadAssetAsync(string asset);
    }
}
