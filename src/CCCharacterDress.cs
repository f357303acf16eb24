using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character's outfit: one dress item object per category, made from its item data and kept with
/// it. A dress, a swimsuit and a top or bottom exclude each other.
/// </summary>
public class CCCharacterDress : MonoBehaviour
{
    private Dictionary<DressCategoryType, CCDressItemData> m_DressItems = new Dictionary<DressCategoryType, CCDressItemData>();
    private Dictionary<DressCategoryType, GameObject> m_DressObjects = new Dictionary<DressCategoryType, GameObject>();

    public CCCharacterBody body { get; private set; }

    private void Awake()
    {
        body = new CCCharacterBody(transform);
    }

    /// <summary>
    /// Puts on the item, in place of the one of its category and of those it excludes. The object
    /// is the item's prefab, named like it with "(Clone)".
    /// </summary>
    public void AddDress(CCDressItemData pData)
    {
        foreach (DressCategoryType category in GetExcluded(pData.category))
        {
            RemoveDress(category);
        }
        RemoveDress(pData.category);

        string path = "dress/" + pData.scene + "/" + pData.GetDressItemName();
        GameObject dress = Instantiate(Resources.Load<GameObject>(path), transform, false);
        // Dress items are skinned meshes: a blank model gets its renderer here.
        if (dress.GetComponentInChildren<SkinnedMeshRenderer>() == null)
        {
            dress.AddComponent<SkinnedMeshRenderer>();
        }
        m_DressItems[pData.category] = pData;
        m_DressObjects[pData.category] = dress;
    }

    public void AddDress(CCDressItemData[] pDataArray)
    {
        foreach (CCDressItemData data in pDataArray)
        {
            AddDress(data);
        }
    }

    /// <summary>
    /// Completes the outfit with the scene's basic hair and clothes, for the categories the
    /// character has nothing in (a top and bottom are not needed under a dress or swimsuit).
    /// </summary>
    public void AddBasic(DressSceneType pScene)
    {
        foreach (CCDressItemData data in DressData.GetBasicDressData(pScene))
        {
            if (!IsCovered(data.category))
            {
                AddDress(data);
            }
        }
    }

    /// <summary>
    /// The item worn in the category, or null.
    /// </summary>
    public CCDressItemData GetDressItem(DressCategoryType pCategory)
    {
        CCDressItemData data;
        return m_DressItems.TryGetValue(pCategory, out data) ? data : null;
    }

    /// <summary>
    /// The object of the item worn in the category, or null.
    /// </summary>
    public GameObject GetDressObject(DressCategoryType pCategory)
    {
        GameObject dress;
        return m_DressObjects.TryGetValue(pCategory, out dress) ? dress : null;
    }

    /// <summary>
    /// Takes off every item except the one of the given category.
    /// </summary>
    public void RemoveAllDress(DressCategoryType pKeep)
    {
        foreach (DressCategoryType category in new List<DressCategoryType>(m_DressItems.Keys))
        {
            if (category != pKeep)
            {
                RemoveDress(category);
            }
        }
    }

    public void RemoveDress(DressCategoryType pCategory)
    {
        GameObject dress;
        if (m_DressObjects.TryGetValue(pCategory, out dress))
        {
            Destroy(dress);
            m_DressObjects.Remove(pCategory);
        }
        m_DressItems.Remove(pCategory);
    }

    /// <summary>
    /// Shows or hides the item worn in the category, which stays worn.
    /// </summary>
    public void SetObjectEnable(DressCategoryType pCategory, bool pEnable)
    {
        GameObject dress = GetDressObject(pCategory);
        if (dress != null)
        {
            dress.SetActive(pEnable);
        }
    }

    private bool IsCovered(DressCategoryType pCategory)
    {
        if (m_DressItems.ContainsKey(pCategory))
        {
            return true;
        }
        if (pCategory == DressCategoryType.Top || pCategory == DressCategoryType.Bottom)
        {
            return m_DressItems.ContainsKey(DressCategoryType.Dress) || m_DressItems.ContainsKey(DressCategoryType.Swimwear);
        }
        return false;
    }

    private static DressCategoryType[] GetExcluded(DressCategoryType pCategory)
    {
        switch (pCategory)
        {
            case DressCategoryType.Dress:
                return new DressCategoryType[] { DressCategoryType.Top, DressCategoryType.Bottom, DressCategoryType.Swimwear };
            case DressCategoryType.Swimwear:
                return new DressCategoryType[] { DressCategoryType.Dress, DressCategoryType.Top, DressCategoryType.Bottom };
            case DressCategoryType.Top:
            case DressCategoryType.Bottom:
                return new DressCategoryType[] { DressCategoryType.Dress, DressCategoryType.Swimwear };
            default:
                return new DressCategoryType[0];
        }
    }
}
