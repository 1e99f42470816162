using System.Collections.Generic;
using Steamworks;

/// <summary>
/// The developer ids of the remote configuration. No remote configuration is reached here, so there
/// are none and both checks answer false.
/// </summary>
public class RemoteConfigManager
{
	public static List<CSteamID> validDevIds = new List<CSteamID>();

	public static bool ExternalLocalUserIsDevCheck(CSteamID steamID)
	{
		return false;
	}

	public static bool CheckIfUserIsDev(CSteamID steamID)
	{
		return false;
	}
}
