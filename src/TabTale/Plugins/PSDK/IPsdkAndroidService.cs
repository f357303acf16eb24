/*
 * Returns the Unity AndroidJavaObject.
 */
using UnityEngine;

namespace TabTale.Plugins.PSDK{
	public interface IPsdkAndroidService
	{
		AndroidJavaObject GetUnityJavaObject();
	}
}
