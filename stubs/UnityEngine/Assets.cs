// Stand-in for Unity's asset types (engine not available here): AudioClip and Sprite are blank
// placeholders with a name; Texture2D and RenderTexture hold nothing; Rect is a rectangle.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public sealed class Sprite : Object
	{
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public sealed class RenderTexture : Object
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth)
		{
		}
	}
}
