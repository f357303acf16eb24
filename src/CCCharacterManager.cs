using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Holds the main character, which lives across scenes, and its outfit saved in the game record.
/// </summary>
public class CCCharacterManager
{
    private const GameCharacterID MAIN_CHARACTER_ID = GameCharacterID.Character_1;
    private const string DRESS_KEY = "Character_Dress_";

    private Vector3 m_SavedPosition;
    private Vector3 m_SavedEulerAngles;
    private Vector3 m_SavedScale;

    public CCCharacterControl MainCharacter { get; private set; }

    /// <summary>
    /// A character that takes the place of the main one for the scene's items, when set.
    /// </summary>
    public CCCharacterControl TargetCharacter { get; set; }

    /// <summary>
    /// Makes the main character the first time, under a root kept across scenes, in its saved
    /// outfit and the default idle cycle.
    /// </summary>
    public void InitMainCharacter()
    {
        if (MainCharacter != null)
        {
            return;
        }

        GameObject root = new GameObject("Characters");
        UnityEngine.Object.DontDestroyOnLoad(root);
        MainCharacter = CCCharacterControl.CreateCharacter(MAIN_CHARACTER_ID, root.transform);

        MainCharacter.Dress.AddDress(GetDressData(MAIN_CHARACTER_ID));
        MainCharacter.Dress.body.loadColor(DressCategoryType.Hair, MainCharacter.Dress);
        // Saved at once, so that a first outfit, a random basic one, is kept.
        SaveCharacterDress();

        MainCharacter.Animation.SetAnimationData(new SceneAnimationData());
        MainCharacter.Animation.SwitchAnimation();
    }

    /// <summary>
    /// Keeps where the main character stands, as a scene begins, for LoadState.
    /// </summary>
    public void SaveState()
    {
        Transform character = MainCharacter.transform;
        m_SavedPosition = character.localPosition;
        m_SavedEulerAngles = character.localEulerAngles;
        m_SavedScale = character.localScale;
    }

    /// <summary>
    /// Puts the main character back where SaveState found it. The outfit is left as it is.
    /// </summary>
    public void LoadState()
    {
        Transform character = MainCharacter.transform;
        character.localPosition = m_SavedPosition;
        character.localEulerAngles = m_SavedEulerAngles;
        character.localScale = m_SavedScale;
    }

    /// <summary>
    /// Saves the outfit the main character wears now.
    /// </summary>
    public void SaveCharacterDress()
    {
        List<string> items = new List<string>();
        foreach (DressCategoryType category in Enum.GetValues(typeof(DressCategoryType)))
        {
            CCDressItemData data = MainCharacter.Dress.GetDressItem(category);
            if (data != null)
            {
                items.Add(ToRecord(data));
            }
        }
        GameMainController.Record.SetData(DRESS_KEY + MAIN_CHARACTER_ID, string.Join(";", items.ToArray()));
    }

    /// <summary>
    /// The saved outfit of the character, or a basic one when none was saved.
    /// </summary>
    public CCDressItemData[] GetDressData(GameCharacterID pID)
    {
        string saved = GameMainController.Record.GetString(DRESS_KEY + pID);
        if (string.IsNullOrEmpty(saved))
        {
            return DressData.GetBasicDressData(DressSceneType.Default).ToArray();
        }

        string[] items = saved.Split(';');
        CCDressItemData[] dress = new CCDressItemData[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            dress[i] = FromRecord(items[i]);
        }
        return dress;
    }

    /// <summary>
    /// One item as "scene,category,item,colour,r,g,b,a", the hair colour last; the items of an
    /// outfit are joined with ';'.
    /// </summary>
    private static string ToRecord(CCDressItemData pData)
    {
        Color hair = pData.hairColor;
        return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}",
            pData.scene, pData.category, pData.itemIndex, pData.colorIndex, hair.r, hair.g, hair.b, hair.a);
    }

    private static CCDressItemData FromRecord(string pRecord)
    {
        string[] parts = pRecord.Split(',');
        CCDressItemData data = new CCDressItemData(
            (DressSceneType)Enum.Parse(typeof(DressSceneType), parts[0]),
            (DressCategoryType)Enum.Parse(typeof(DressCategoryType), parts[1]),
            int.Parse(parts[2], CultureInfo.InvariantCulture),
            int.Parse(parts[3], CultureInfo.InvariantCulture));
        data.hairColor = new Color(
            float.Parse(parts[4], CultureInfo.InvariantCulture),
            float.Parse(parts[5], CultureInfo.InvariantCulture),
            float.Parse(parts[6], CultureInfo.InvariantCulture),
            float.Parse(parts[7], CultureInfo.InvariantCulture));
        return data;
    }
}
