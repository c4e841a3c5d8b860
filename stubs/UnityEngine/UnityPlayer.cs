// Stand-in for the Java side of Unity's Android player (com.unity3d.player.UnityPlayer): UnitySendMessage
// hands a message to the named GameObject on the next frame, as Unity does.
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			PlayerLoop.Post(() => {
				var target = GameObject.Find(gameObjectName);
				if (target)
					target.SendMessage(methodName, message);
			});
		}
	}
}
