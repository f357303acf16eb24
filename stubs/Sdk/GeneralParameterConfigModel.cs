// Stand-in for the TabTale SDK's TabTale.GeneralParameterConfigModel: the remote "general parameters" configuration; none is fetched: a value is its default until SetInt configures it.
using System.Collections.Generic;

namespace TabTale
{
	public class GeneralParameterConfigModel
	{
		private readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();

		/// <summary>
		/// The configured value of key, or defaultValue when none is configured.
		/// </summary>
		public int GetInt(string key, int defaultValue)
		{
			int value;
			return key != null && m_Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Configures key, as the remote configuration would.
		/// </summary>
		public void SetInt(string key, int value)
		{
			m_Ints[key] = value;
		}
	}
}
