// Plain stand-in for the engine's enums (and the SleepTimeout constants), written from scratch from
// what the game scripts in src/ use. Values follow the engine's documented numbering.
namespace UnityEngine
{
	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	// Force (what AddForce(Vector3) uses) and Acceleration serve the physics stand-in.
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public enum FogMode { Linear = 1 }

	public enum HideFlags { None = 0 }

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public enum TextAnchor { UpperLeft = 0, MiddleLeft = 3, MiddleCenter = 4 }

	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

	public enum TouchScreenKeyboardType { Default = 0 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
