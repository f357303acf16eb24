// Stand-in for UnityEngine.Resources (Unity engine): every path holds a blank asset of the asked type, named after the path's last part; the same path gives the same asset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		// Assets made so far, by path.
		static readonly Dictionary<string, List<Object>> s_Assets = new Dictionary<string, List<Object>>();

		// Without a type the game expects a texture (its only untyped loads are textures), unless the path was loaded before.
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		// GameObject: a blank prefab-like asset, not in the scene and without life cycle; Instantiate gives the live copy.
		// A component type: such an asset carrying a fresh component, which is returned. Other types: a blank instance.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			List<Object> made;
			if (!s_Assets.TryGetValue(path, out made))
			{
				made = new List<Object>();
				s_Assets[path] = made;
			}
			foreach (Object asset in made)
			{
				if (Object.IsDead(asset)) continue;
				if (type.IsInstanceOfType(asset)) return asset;
				GameObject go = asset as GameObject;
				if (go != null && typeof(Component).IsAssignableFrom(type))
				{
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			}
			Object created = Create(AssetName(path), type);
			if (created == null) return null;
			Component component = created as Component;
			made.Add(component != null ? component.gameObject : created);
			return created;
		}

		static string AssetName(string path)
		{
			string trimmed = path.TrimEnd('/');
			int slash = trimmed.LastIndexOf('/');
			return slash < 0 ? trimmed : trimmed.Substring(slash + 1);
		}

		static Object Create(string name, Type type)
		{
			if (type == typeof(Object)) type = typeof(Texture2D);
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (type == typeof(GameObject))
			{
				return new GameObject(name, true, true);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract) return null;
				GameObject holder = new GameObject(name, true, true);
				return holder.AddComponent(type);
			}
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			T one = Load<T>(path);
			return one != null ? new T[] { one } : new T[0];
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			op.progress = 1f;
			return op;
		}

		internal static void ClearCache()
		{
			s_Assets.Clear();
		}
	}
}
