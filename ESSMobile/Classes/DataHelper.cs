#region Using Statements

using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;

#endregion

namespace ESSMobile.Classes
{
	/// <summary>
	/// What the app keeps on the device between starts: the servers it was initialized for, the
	/// server in use, the user saved for biometric login and whether to stop asking to save one.
	/// Kept in the application's properties, which the platform stores on the device.
	/// </summary>
	public static class DataHelper
	{
		private const string INIT_SERVERS = "InitServers";
		private const string CURRENT_URL = "CurrentURL";
		private const string TOUCH_ID_USER = "TouchIDUser";
		private const string NEVER_SHOW_TOUCH_ID_PROMPT = "NeverShowTouchIDPrompt";

		public static List<InitServer> GetInitializations()
		{
			return Read<List<InitServer>>(INIT_SERVERS) ?? new List<InitServer>();
		}

		/// <summary>
		/// False when a server with this URL is already saved.
		/// </summary>
		public static bool SaveInitServer(InitServer server)
		{
			var servers = GetInitializations();

			if (servers.Any(s => s.URL == server.URL))
				return false;

			servers.Add(server);
			Write(INIT_SERVERS, servers);
			return true;
		}

		/// <summary>
		/// Removes the saved server with this URL.
		/// </summary>
		public static void RemoveInitServer(InitServer server)
		{
			var servers = GetInitializations();
			servers.RemoveAll(s => s.URL == server.URL);
			Write(INIT_SERVERS, servers);
		}

		public static void SaveCurrentURL(string url)
		{
			Write(CURRENT_URL, url);
		}

		public static LoginInfo GetSavedTouchIDUser()
		{
			return Read<LoginInfo>(TOUCH_ID_USER);
		}

		public static void SaveTouchIDUser(string username, string password)
		{
			Write(TOUCH_ID_USER, new LoginInfo { Username = username, Password = password });
		}

		/// <summary>
		/// With set true, the prompt to save a user for biometric login is not shown again. Returns
		/// whether it is no longer shown.
		/// </summary>
		public static bool NeverShowTouchIDPromptAgain(bool set)
		{
			if (set)
				Write(NEVER_SHOW_TOUCH_ID_PROMPT, true);

			return Read<bool>(NEVER_SHOW_TOUCH_ID_PROMPT);
		}

		private static T Read<T>(string key)
		{
			if (Application.Current.Properties.TryGetValue(key, out object value) && value is string json)
				return JsonConvert.DeserializeObject<T>(json);

			return default(T);
		}

		private static void Write(string key, object value)
		{
			Application.Current.Properties[key] = JsonConvert.SerializeObject(value);
			Application.Current.SavePropertiesAsync();
		}
	}
}
