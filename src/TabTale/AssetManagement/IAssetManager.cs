/*
 * Extends resource lookup with loading. A single resource comes back as a task, and a batch comes
 * back through a callback that receives a DefaultingDictionary keyed by name.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using TabTale.Services;
using TabTale.AssetManagement;
using System;

namespace TabTale.AssetManagement 
{
	public interface IAssetManager : IResourceLibrary, IService
    {
		ITask<T> LoadResource<T>(string name) where T: UnityEngine.Object;
		void LoadResources(IEnumerable<string> resourceNames, System.Action<DefaultingDictionary<string, UnityEngine.Object>> handler);

		/// <summary>
		/// Each cacher returns a factory that yields an IEnumerator, usable as a coroutine.
		/// </summary>
		Func<IEnumerator> GetBundleCacher(IEnumerable<string> bundleNames);
		Func<IEnumerator> GetResourceCacher(IEnumerable<string> resourceNames);
	}
}
