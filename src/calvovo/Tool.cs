namespace calvovo
{
	/// <summary>
	/// Small calls the scripts make everywhere: logging, and the phone's native alert.
	/// </summary>
	public class Tool
	{
		public static void Log(string message)
		{
			calvovo.Log.Message(message);
		}

		/// <summary>
		/// Asks the phone for a native alert. An empty button text means that button is not shown.
		/// The phone answers AppController.DidCloseAlert with the number of the tapped button, 1 or
		/// 2, as text.
		/// </summary>
		public static void ShowAlert(string title, string message, string button1, string button2)
		{
			NativeAlert.Show(title, message, button1, button2, AppController.Default.gameObject.name, "DidCloseAlert");
		}
	}
}
