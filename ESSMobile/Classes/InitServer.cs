/*
 * Holds a server entry as a display name paired with its URL.
 */
#region Using Statements


#endregion

namespace ESSMobile.Classes
{
	public class InitServer
	{
		public string Name { get; set; }
		public string URL { get; set; }
	}
}
