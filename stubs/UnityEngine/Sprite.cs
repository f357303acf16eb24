// Stand-in for UnityEngine.Sprite (Unity engine): a rectangle of a texture; a Resources sprite is a blank 100x100 one.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		// A Resources asset.
		internal Sprite()
		{
			texture = new Texture2D(100, 100);
			rect = new Rect(0f, 0f, 100f, 100f);
			pivot = new Vector2(50f, 50f);
			pixelsPerUnit = 100f;
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return Create(texture, rect, pivot, 100f);
		}

		// pivot is given normalized (0..1), as in the engine; Sprite.pivot is in pixels.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.pixelsPerUnit = pixelsPerUnit;
			if (texture != null) s.name = texture.name;
			return s;
		}
	}
}
