// Stand-in for Unity's UnityEngine.Camera (engine not available here): keeps the settings the code
// sets; draws nothing. Camera.main is the first active camera tagged "MainCamera".
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public float orthographicSize = 5f;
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
