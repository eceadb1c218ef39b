using UnityEngine;
using calvovo;

/// <summary>
/// The C# side of the bridge to the phone's Java code: Call runs the named method of the game's
/// Java activity. The Java side answers with a message by name to a GameObject, as
/// UnitySendMessage does; after "PlayVideoLogo" that is DidFinishPlayingIntro on the intro's
/// anIntroController.
/// </summary>
public class anAndroidBridge : aRoot<anAndroidBridge>
{
	public void Call(string method)
	{
		Tool.Log("anAndroidBridge.Call(method: " + method + ")");
		AndroidActivity.Call(method);
	}
}
