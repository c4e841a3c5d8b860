/*
 * Declares the native calls a platform supplies: storage paths, identifiers, versions, locale, and
 * the keyboard return type. It also covers native popups with a dismiss button and two optional
 * ones, plus Android- and iOS-specific queries. Without an access modifier, the interface is
 * internal to its assembly.
 */
using System;

namespace Seltalio.Plugins.DeviceUtility.Internal
{
	interface IDeviceUtilityPlatformBridge
	{
		void SetDeviceUtilityDebugEnabled(bool val);
		string GetUserDataPath();
		string GetCachePath();
		string GetDeviceIdentifier();
		string GetBundleVersion();
		string GetLocale();
		string GetOSVersion();
		string GetOSIdentifier();
		string GetBuildIdentifier();

		void SetKeyboardReturnType(int returnKeyType);
		void ShowNativePopup(string title, string message, string dismissButton, string optionalButton1, string optionalButton2, Action<string> onDismissed);
		bool hasPhysicalBackButton { get; }
		string GetAndroidExternalSavePath();
		int GetAndroidApiLevel();
		int GetAndroidVersionCode();
		bool isKindleDevice { get; }
		bool isFlexionDevice { get; }

		bool GetIOSOtherAudioPlaying();
	}
}
