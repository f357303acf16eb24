/*
 * Settings for one UI category: target scene, prefab names, asset category types, camera and
 * character positions, item grid layout, and a color-change flag.
 */
using UnityEngine;
namespace TabTale.Zenmenia
{
	public class TallenorUICategoryData
	{
        public GameSceneID targetSceneId;
		public string categoryName;
		public string categoryPrefabName;
		public string itemPrefabName;

        public AssetCategoryType[] assetCategoryTypes;
        public Vector3 cameraPos;
        public Vector3 characterPos;

        public Vector2 itemGrideCellVec;
        /// <summary>
        /// Vector2.up is (0, 1), so the default spacing is (0, 20).
        /// </summary>
        public Vector2 itemGrideSpace = Vector2.up * 20;

        public bool canChangeColor = false;
	}
}
