// Stand-in for UnityEngine.RectTransform (Unity engine): a Transform with UI layout values; anchoredPosition is the local x/y, the rect follows sizeDelta and pivot.
namespace UnityEngine
{
	/// <summary>
	/// A Transform with UI layout values whose rect and offsets ignore the anchors and the parent's
	/// size.
	/// </summary>
	public class RectTransform : Transform
	{
		public enum Axis
		{
			Horizontal = 0,
			Vertical = 1
		}

		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}

		public Rect rect
		{
			get
			{
				// The size is sizeDelta alone; Unity adds the span of the anchors across the
				// parent rect.
				Vector2 size = sizeDelta;
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}

		public Vector2 offsetMin
		{
			get { Rect r = rect; return new Vector2(anchoredPosition.x + r.xMin, anchoredPosition.y + r.yMin); }
		}

		public Vector2 offsetMax
		{
			get { Rect r = rect; return new Vector2(anchoredPosition.x + r.xMax, anchoredPosition.y + r.yMax); }
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			Vector2 s = sizeDelta;
			if (axis == Axis.Horizontal) s.x = size;
			else s.y = size;
			sizeDelta = s;
		}

		// The four corners of the rect in world space: bottom-left, top-left, top-right, bottom-right.
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			if (fourCornersArray == null || fourCornersArray.Length < 4) return;
			Rect r = rect;
			fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
			fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
			fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
			fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
		}
	}
}
