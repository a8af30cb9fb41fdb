/*
 * Asks the Media service for a token for the given session and returns it as a string.
 */
using Newtonsoft.Json;
using Fenbero.services.Classes;
using System.Threading.Tasks;

namespace ESSMobile.Managers
{
    public static class MediaManagerProxy
    {
        public static async Task<string> GenerateToken(Session session)
        {
            var msg = JsonConvert.SerializeObject(new { session = session });
            return await ServiceManager.PostAsync<string>(Service.Media, "GenerateToken", msg);
        }
    }
}
