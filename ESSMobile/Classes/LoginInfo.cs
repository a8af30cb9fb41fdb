/*
 * Holds a username and password pair as plain settable strings.
 */
#region Using Statements


#endregion

namespace ESSMobile.Classes
{
	public class LoginInfo
	{
		public string Username { get; set; }
		public string Password { get; set; }

	}
}
