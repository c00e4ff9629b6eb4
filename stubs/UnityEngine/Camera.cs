// Stand-in for Unity's UnityEngine.Camera (engine not available here): keeps the settings the code
// and the scene builders set; draws nothing. Camera.main is the first active camera tagged
// "MainCamera".
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType<Camera>())
				{
					if (camera.enabled && camera.CompareTag("MainCamera"))
					{
						return camera;
					}
				}
				return null;
			}
		}

		public void Render()
		{
		}
	}
}
