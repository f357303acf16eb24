using UnityEngine;

/// <summary>
/// A character's own body under its outfit: the tint of its hair, the messy hair shown on the head
/// at the start of the hair salon, and the makeup on its face, which MakeUpData records.
/// </summary>
public class CCCharacterBody
{
    /// <summary>
    /// The hair shaders' tint colour.
    /// </summary>
    private const string COLOR_PROPERTY = "_Discolor";

    private Transform m_Character;
    private GameObject m_MessyHair;
    private SkinnedMeshRenderer m_MessyHairRenderer;

    public CCCharacterBody(Transform pCharacter)
    {
        m_Character = pCharacter;
    }

    /// <summary>
    /// Tints the worn item of the category with the colour its data keeps (the hair colour), as
    /// an item is made with its prefab's own colour.
    /// </summary>
    public void loadColor(DressCategoryType pCategory, CCCharacterDress pDress)
    {
        CCDressItemData item = pDress.GetDressItem(pCategory);
        GameObject dress = pDress.GetDressObject(pCategory);
        if (item == null || dress == null)
        {
            return;
        }
        dress.GetComponentInChildren<SkinnedMeshRenderer>(true).material.SetColor(COLOR_PROPERTY, item.hairColor);
    }

    /// <summary>
    /// Shows or hides the messy hair, tinted with the given hair colour. It is loaded on first
    /// show.
    /// </summary>
    public void toggleMessyHairVisable(bool pVisible, Color pColor)
    {
        if (m_MessyHair == null)
        {
            if (!pVisible)
            {
                return;
            }
            m_MessyHair = Object.Instantiate(Resources.Load<GameObject>("messyhair/messyhair"), m_Character, false);
            m_MessyHairRenderer = m_MessyHair.GetComponentInChildren<SkinnedMeshRenderer>();
            if (m_MessyHairRenderer == null)
            {
                m_MessyHairRenderer = m_MessyHair.AddComponent<SkinnedMeshRenderer>();
            }
        }
        m_MessyHairRenderer.material.SetColor(COLOR_PROPERTY, pColor);
        m_MessyHair.SetActive(pVisible);
    }

    /// <summary>
    /// Takes the eye makeup off: every eye category goes back to its default item.
    /// </summary>
    public void resetEyeShadow()
    {
        ResetMakeUp(MakeUpSceneType.Eye, true);
    }

    /// <summary>
    /// Takes the face makeup off: every face category goes back to its default item, the face
    /// paintings only when asked.
    /// </summary>
    public void resetFaceShadow(bool pWithPainting)
    {
        ResetMakeUp(MakeUpSceneType.Face, pWithPainting);
    }

    private void ResetMakeUp(MakeUpSceneType pScene, bool pWithPainting)
    {
        MakeUpData makeUp = MakeUpData.Instance;
        foreach (MakeUpCategoryTypeData category in makeUp.getCategoryListByScenceType(pScene))
        {
            if (category.type == MakeUpCategoryType.FacePaintings && !pWithPainting)
            {
                continue;
            }
            makeUp.setSelectCategoryIndex(category.type, makeUp.getDefaultCategoryIndex(category.type));
        }
    }
}
