// Stand-in for UnityEngine.Object (Unity engine): base of engine objects; a destroyed object compares equal to null; Instantiate, Destroy and the Find helpers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID = 1;

		int m_InstanceID;
		string m_Name;
		internal bool m_Destroyed;

		public Object()
		{
			m_InstanceID = s_NextInstanceID++;
		}

		public virtual string name
		{
			get { return m_Name ?? ""; }
			set { m_Name = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		// Instantiate of a plain asset (and the start of a component copy): a field-by-field copy with a new id.
		internal Object CloneObject()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = s_NextInstanceID++;
			copy.m_Destroyed = false;
			return copy;
		}

		internal static bool IsDead(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xDead = IsDead(x);
			bool yDead = IsDead(y);
			if (xDead || yDead) return xDead && yDead;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsDead(exists);
		}

		// Equal to null once destroyed; otherwise only to itself (so collections never mix up two destroyed objects).
		public override bool Equals(object other)
		{
			if (other == null) return IsDead(this);
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Destroyed at the end of the current frame (or of the next frame when called between frames).
		public static void Destroy(Object obj)
		{
			EngineCore.ScheduleDestroy(obj, 0f);
		}

		// Destroyed at the end of the first frame at least t seconds of game time later.
		public static void Destroy(Object obj, float t)
		{
			EngineCore.ScheduleDestroy(obj, t);
		}

		public static void DestroyObject(Object obj)
		{
			EngineCore.ScheduleDestroy(obj, 0f);
		}

		public static void DestroyObject(Object obj, float t)
		{
			EngineCore.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			EngineCore.DestroyNow(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			EngineCore.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			EngineCore.DontDestroyOnLoad(target);
		}

		public static Object Instantiate(Object original)
		{
			return EngineCore.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return EngineCore.Instantiate(original, parent, false, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return EngineCore.Instantiate(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return EngineCore.Instantiate(original, null, false, true, position, rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return EngineCore.Instantiate(original, parent, false, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)EngineCore.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)EngineCore.Instantiate(original, parent, false, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)EngineCore.Instantiate(original, parent, worldPositionStays, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)EngineCore.Instantiate(original, null, false, true, position, rotation);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> result = new List<T>();
			foreach (Object o in FindObjectsOfType(typeof(T))) result.Add((T)o);
			return result.ToArray();
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		// Components (or GameObjects) of the type on active objects of the loaded scenes.
		public static Object[] FindObjectsOfType(Type type)
		{
			return EngineCore.FindObjectsOfType(type);
		}
	}
}
