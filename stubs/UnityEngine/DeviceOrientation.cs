// Stand-in for Unity's UnityEngine.DeviceOrientation (engine not available here): how the device is held.
namespace UnityEngine
{
	public enum DeviceOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		FaceUp,
		FaceDown
	}
}
