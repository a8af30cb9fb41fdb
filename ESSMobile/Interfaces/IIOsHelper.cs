/*
 * Reports whether the app is running on a simulator.
 */
namespace ESSMobile.Interfaces
{
    public interface IIOsHelper
    {
        bool IsSimulator();
    }
}
