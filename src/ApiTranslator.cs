/*
 * Looks up the localized text for a server status under the key STATUS_CODE_ followed by the
 * StatusCode enum name.
 */
using com.lanbeto.aya2.flatbuffers.common;

public static class ApiTranslator
{
	public static string TranslateStatus(int status)
	{
		return Localize.Get($"STATUS_CODE_{(StatusCode) status}");
	}

	public static string TranslateStatus(StatusCode status)
	{
		return Localize.Get($"STATUS_CODE_{status}");
	}
}
