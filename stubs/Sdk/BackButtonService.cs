// Stand-in for the TabTale SDK's TabTale.BackButtonService: hands the device's back button to the listener added last.
using System.Collections.Generic;
using UnityEngine;

namespace TabTale
{
	public class BackButtonService
	{
		private readonly List<IBackButtonListener> m_Listeners = new List<IBackButtonListener>();

		public void AddListener(IBackButtonListener listener)
		{
			if (listener != null && !m_Listeners.Contains(listener))
			{
				m_Listeners.Add(listener);
			}
		}

		public void RemoveListener(IBackButtonListener listener)
		{
			m_Listeners.Remove(listener);
		}

		/// <summary>
		/// What the back button does when no listener handles it: on the device it leaves the app;
		/// here it writes a log line.
		/// </summary>
		public void DefaultBackButtonAction()
		{
			Debug.Log("[BackButtonService] default back button action (the app would go to the background)");
		}

		/// <summary>
		/// The device's back button was pressed: the listeners are asked from the one added last
		/// to the first until one returns true; if none does, the default action runs.
		/// </summary>
		public void BackButtonPressed()
		{
			List<IBackButtonListener> listeners = new List<IBackButtonListener>(m_Listeners);
			for (int i = listeners.Count - 1; i >= 0; i--)
			{
				if (listeners[i].HandleBackButtonPress())
				{
					return;
				}
			}
			DefaultBackButtonAction();
		}
	}
}
