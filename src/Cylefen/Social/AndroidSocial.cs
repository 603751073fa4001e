/*
 * Implements the app-sharing hooks of BaseSocial by forwarding each call to the AndroidInterface
 * singleton. The availability checks ask whether the LINE or Twitter app is installed. The share
 * calls pass the message, a Unity object name and the method names to call back on success or
 * error.
 */
namespace Cylefen.Social
{
	public class AndroidSocial : BaseSocial
	{
		public AndroidSocial()
		{
		}

		public override bool CanShareLineOnApp()
		{
			return AndroidInterface.Instance.isAppLineInstalled();
		}

		public override bool CanShareTwitterOnApp()
		{
			return AndroidInterface.Instance.IsAppTwitterInstalled();
		}

		public override void ShareTwitterOnApp(string message, string gameObject, string successMethod, string errorMethod)
		{
			// The second argument is always an empty string, so callers cannot set it here.
			AndroidInterface.Instance.ShareTW(message, string.Empty, gameObject, successMethod, errorMethod);
		}

		public override void ShareLineOnApp(string message, string gameObject, string successMethod, string errorMethod)
		{
			AndroidInterface.Instance.ShareLine(message, string.Empty, gameObject, successMethod, errorMethod);
		}
	}
}
