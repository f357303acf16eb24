// Stand-in for UnityEngine.Collider, BoxCollider and CapsuleCollider (Unity engine): shape values and the enabled flag; a ray is tested against the shape's box, there is no physics.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>
		/// Tests the ray against the shape's box in the collider's local space (a slab test); an
		/// inactive or disabled collider is not hit.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 min, max;
			if (!enabled || !gameObject.activeInHierarchy || !GetLocalBox(out min, out max))
			{
				return false;
			}
			// The local points of the ray keep the world distance as their parameter.
			Vector3 origin = transform.InverseTransformPoint(ray.origin);
			Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
			float near = 0f;
			float far = maxDistance;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Mathf.Abs(direction[axis]) < 1e-6f)
				{
					if (origin[axis] < min[axis] || origin[axis] > max[axis]) return false;
					continue;
				}
				float t1 = (min[axis] - origin[axis]) / direction[axis];
				float t2 = (max[axis] - origin[axis]) / direction[axis];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far) return false;
			}
			hitInfo.collider = this;
			hitInfo.distance = near;
			hitInfo.point = ray.GetPoint(near);
			return true;
		}

		internal virtual bool GetLocalBox(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override bool GetLocalBox(out Vector3 min, out Vector3 max)
		{
			min = center - size * 0.5f;
			max = center + size * 0.5f;
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		// The capsule's bounding box: its radius across, half its height along its direction.
		internal override bool GetLocalBox(out Vector3 min, out Vector3 max)
		{
			Vector3 half = new Vector3(radius, radius, radius);
			half[direction] = Mathf.Max(radius, height * 0.5f);
			min = center - half;
			max = center + half;
			return true;
		}
	}
}
