// Stand-in for the TabTale SDK's TabTale.StateModel<T>: a model whose state object is kept as JSON in PlayerPrefs under the state's name.
using System;
using System.Reflection;
using LitJson;
using UnityEngine;

namespace TabTale
{
	/// <summary>
	/// The state is loaded when the model is made and written back by Save, so a model made after
	/// a restart reads what the last Save wrote. T is the game's state data class (the SDK
	/// constrains it to TabTale.IStateData, which the game declares, so this stand-in cannot name
	/// it): the PlayerPrefs key is what T's public GetStateName() method returns, called by
	/// reflection on a new T.
	/// </summary>
	public class StateModel<T> where T : class, new()
	{
		protected T _data;

		private readonly string m_StateName;

		public StateModel()
		{
			m_StateName = GetStateName();
			_data = Load();
		}

		/// <summary>
		/// Writes the state to PlayerPrefs as JSON and saves PlayerPrefs.
		/// </summary>
		public void Save()
		{
			PlayerPrefs.SetString(m_StateName, JsonMapper.ToJson(_data));
			PlayerPrefs.Save();
		}

		private static string GetStateName()
		{
			MethodInfo method = typeof(T).GetMethod("GetStateName", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			if (method == null || method.ReturnType != typeof(string))
			{
				throw new InvalidOperationException(typeof(T).FullName + " has no public string GetStateName(): it cannot be a state");
			}
			return (string)method.Invoke(new T(), null);
		}

		private T Load()
		{
			string json = PlayerPrefs.GetString(m_StateName, string.Empty);
			if (string.IsNullOrEmpty(json))
			{
				return new T();
			}
			try
			{
				T loaded = JsonMapper.ToObject<T>(json);
				return loaded ?? new T();
			}
			catch (Exception e)
			{
				Debug.LogWarning("[StateModel] state '" + m_StateName + "' could not be read, starting anew: " + e.Message);
				return new T();
			}
		}
	}
}
