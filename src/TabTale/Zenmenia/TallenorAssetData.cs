/*
 * Describes one asset to apply: its id, category, version, index, colour and character, plus
 * display flags. It also holds the loaded game objects, skinned mesh renderers, materials and
 * icons, along with the path arrays for several of them. CleanModelsAsset releases the loaded
 * objects.
 */
using UnityEngine;

namespace TabTale.Zenmenia {
    public class TallenorAssetData {
        public string targetAssetId;
        public AssetCategoryType targetCategoryType;
        public int targetVersion;
        public int targetIndex;
        public AssetColorType targetColorType;
        public string targetCharacterName;
        public bool showEffect = true;
        public bool lockDefault = false;

        public GameObject[] targetGameObjs;
        public SkinnedMeshRenderer[] targetSMRs;
        public string[] targetSMRPaths;
        public Material[] targetMats;
        public string[] targetMatPaths;
        public Texture2D[] targetIcons;
        public string[] targetIconPaths;

        /// <summary>
        /// Needs targetGameObjs, targetSMRs and targetMats to be non-null. Each entry is destroyed
        /// and its slot nulled, but the array lengths stay the same. Icons and path arrays are left
        /// as they are.
        /// </summary>
        public void CleanModelsAsset () {
            for (int i = 0; i < targetGameObjs.Length; i++) {
                GameObject.Destroy (targetGameObjs [i]);
                targetGameObjs [i] = null;
            }

            for (int i = 0; i < targetSMRs.Length; i++) {
                GameObject.Destroy (targetSMRs [i]);
                targetSMRs [i] = null;
            }

            for (int i = 0; i < targetMats.Length; i++) {
                GameObject.Destroy (targetMats [i]);
                targetMats [i] = null;
            }
        }
    }
}
