/*
 * Holds the sharing logic shared by all platforms. GetSocial always returns an AndroidSocial, and
 * app-share availability is true unless overridden. Web sharing opens a Twitter intent URL, while
 * app sharing is left to subclasses.
 */
using UnityEngine;

namespace Cylefen.Social
{
	public abstract class BaseSocial : ISocial
	{
		public static  ISocial GetSocial()
		{
			return new AndroidSocial();
		}

		public virtual bool CanShareLineOnApp()
		{
			return true;
		}

		public virtual bool CanShareTwitterOnApp()
		{
			return true;
		}

		public void ShareTwitterOnWeb(string message)
		{
			// Escaping keeps spaces, ampersands and non-ASCII text inside the single text query
			// value.
			Application.OpenURL(string.Format("https://twitter.com/intent/tweet?text={0}", WWW.EscapeURL(message)));
		}

		public abstract void ShareTwitterOnApp(string message, string gameObject, string successMethod, string errorMethod);
		public abstract void ShareLineOnApp(string message, string gameObject, string successMethod, string errorMethod);
	}
}
