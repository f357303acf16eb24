// Stand-in for UnityEngine.Renderer, MeshRenderer and SkinnedMeshRenderer (Unity engine): hold their materials and enabled flag; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_Material;

		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";

		// A renderer always has a material: a blank one until one is set.
		public Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material((Shader)null);
					m_Material.name = "Default-Material";
				}
				return m_Material;
			}
			set { m_Material = value; }
		}

		public Material sharedMaterial
		{
			get { return material; }
			set { m_Material = value; }
		}

		public Material[] materials
		{
			get { return new Material[] { material }; }
			set { m_Material = value != null && value.Length > 0 ? value[0] : null; }
		}

		public Material[] sharedMaterials
		{
			get { return materials; }
			set { materials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}
}
