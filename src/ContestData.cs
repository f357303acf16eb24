using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fashion contest's state and tables: the theme being played, the two video-locked themes
/// of the select screen and where the catwalk tap buttons appear. Reached through the static
/// Instance.
/// </summary>
public class ContestData
{
    private static ContestData _this;

    public static ContestData Instance
    {
        get
        {
            if (_this == null)
            {
                _this = new ContestData();
            }
            return _this;
        }
    }

    /// <summary>
    /// The theme chosen on the select screen.
    /// </summary>
    public static ContestSceneTag CurSceneTag { get; set; }

    /// <summary>
    /// True while the player is away from the get-ready popup preparing in another scene; those
    /// scenes then lead back to the contest.
    /// </summary>
    public static bool InReady { get; set; }

    /// <summary>
    /// Set once the personal shopper has been entered.
    /// </summary>
    public static bool EnaterPersonal { get; set; }

    /// <summary>
    /// The third and fourth cards of the select screen.
    /// </summary>
    public ContestItemData m_ItemData_03;
    public ContestItemData m_ItemData_04;

    private static Dictionary<ContestSceneTag, string> m_ContestName = new Dictionary<ContestSceneTag, string>()
    {
        { ContestSceneTag.Free_Style, "Free Style" },
        { ContestSceneTag.Summer, "Summer" },
        { ContestSceneTag.Leisure_A, "Leisure" },
        { ContestSceneTag.Leisure_B, "Casual" },
        { ContestSceneTag.Nightclub, "Nightclub" },
        { ContestSceneTag.Designer, "Designer" },
        { ContestSceneTag.Sports, "Sports" }
    };

    private static Dictionary<ContestSceneTag, DressSceneType> m_DressScene = new Dictionary<ContestSceneTag, DressSceneType>()
    {
        { ContestSceneTag.Summer, DressSceneType.Summer },
        { ContestSceneTag.Leisure_A, DressSceneType.Leisure_A },
        { ContestSceneTag.Leisure_B, DressSceneType.Leisure_B },
        { ContestSceneTag.Nightclub, DressSceneType.Nightclub },
        { ContestSceneTag.Designer, DressSceneType.Designer },
        { ContestSceneTag.Sports, DressSceneType.Sports }
    };

    public static string GetContestName(ContestSceneTag tag)
    {
        return m_ContestName[tag];
    }

    /// <summary>
    /// The card picture of a theme, e.g. "contest_select_free_style".
    /// </summary>
    public static string GetSelectItemName(ContestSceneTag tag)
    {
        return "contest_select_" + tag.ToString().ToLower();
    }

    /// <summary>
    /// The boutique a theme is dressed from; free style draws any boutique.
    /// </summary>
    public static DressSceneType GetDressScene(ContestSceneTag tag)
    {
        if (tag == ContestSceneTag.Free_Style)
        {
            return DressData.GetRandomSceneType();
        }
        return m_DressScene[tag];
    }

    /// <summary>
    /// A random boutique other than the theme's own, for a rival dressed off theme.
    /// </summary>
    public static DressSceneType GetOtherDressScene(ContestSceneTag tag)
    {
        List<DressSceneType> _list = DressData.GetDressSceneTypeList();
        _list.Remove(GetDressScene(tag));
        return _list[CCRandom.Range(0, _list.Count)];
    }

    /// <summary>
    /// Gives the third and fourth cards their themes. A card keeps its theme, and its video
    /// unlock, until a contest has been entered with it; then it draws a theme that is not on the
    /// screen (free style and the event theme included).
    /// </summary>
    public void InitSceneTag()
    {
        if (m_ItemData_03 == null || m_ItemData_03.IsEnter)
        {
            m_ItemData_03 = new ContestItemData(GetNewSceneTag());
        }
        if (m_ItemData_04 == null || m_ItemData_04.IsEnter)
        {
            m_ItemData_04 = new ContestItemData(GetNewSceneTag());
        }
    }

    private ContestSceneTag GetNewSceneTag()
    {
        List<ContestSceneTag> _tags = new List<ContestSceneTag>((ContestSceneTag[])Enum.GetValues(typeof(ContestSceneTag)));
        _tags.Remove(ContestSceneTag.Free_Style);
        _tags.Remove(ContestEventData.EventSceneTag);
        if (m_ItemData_03 != null)
        {
            _tags.Remove(m_ItemData_03.scene_tag);
        }
        if (m_ItemData_04 != null)
        {
            _tags.Remove(m_ItemData_04.scene_tag);
        }
        return _tags[CCRandom.Range(0, _tags.Count)];
    }

    // Catwalk buttons sit on the 1024 x 768 screen around its centre, clear of the top bar.
    private const float ButtonMaxX = 360;
    private const float ButtonMinY = -240;
    private const float ButtonMaxY = 200;
    // The two targets of a double button stand on either side of the runway, at least this far
    // from its middle.
    private const float DoubleButtonMinX = 120;

    /// <summary>
    /// A random local position for a single tap button.
    /// </summary>
    public Vector2 GetOneButtonData()
    {
        return new Vector2(CCRandom.Range(-ButtonMaxX, ButtonMaxX), CCRandom.Range(ButtonMinY, ButtonMaxY));
    }

    /// <summary>
    /// Random local positions for a double button: the first target left of the runway, the
    /// second right of it.
    /// </summary>
    public DoubleButtonData GetDoubleButtonData()
    {
        DoubleButtonData _data = new DoubleButtonData();
        _data.pos_01 = new Vector2(CCRandom.Range(-ButtonMaxX, -DoubleButtonMinX), CCRandom.Range(ButtonMinY, ButtonMaxY));
        _data.pos_02 = new Vector2(CCRandom.Range(DoubleButtonMinX, ButtonMaxX), CCRandom.Range(ButtonMinY, ButtonMaxY));
        return _data;
    }
}
