/*
 * Switches the cover area between a selected photo cover and the normal background, and changes
 * which photo is shown. Both actions arrive through injected signals, which are subscribed in
 * AddListeners and released in RemoveListeners.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

public class CSCoverShowSingal : Signal<bool>
{
}

public class CSCoverControl : TabTale.GameView 
{
	[SerializeField]
	private Sprite[] m_PhotoCoverArray;
	[SerializeField]
	private GameObject m_Nomal_Bg;

	[SerializeField]
	private Image m_SelectedCover;

	[Inject]
	public CSCoverShowSingal m_CoverShowSingal{ get; set;} 

    [Inject]
    public CSStartSelectedSingal m_SelectedSingal { get; set; } 

	protected override void AddListeners ()
	{
		base.AddListeners ();
        m_CoverShowSingal.AddListener(SetCoverEnable);
        m_SelectedSingal.AddListener(SetPhotoCover);
	}

	protected override void RemoveListeners ()
	{
		base.RemoveListeners ();
        m_CoverShowSingal.RemoveListener(SetCoverEnable);
        m_SelectedSingal.RemoveListener(SetPhotoCover);
	}
    protected override void Start()
    {
        base.Start();
    }

	/// <summary>
	/// Sets the cover enable.
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	public void SetCoverEnable(bool enable)
	{
        if (m_SelectedCover != null)
        {
            m_SelectedCover.gameObject.SetActive(enable);
        }
		// The background always takes the opposite state to the cover; only the cover image is
		// null-checked, not the background.
		m_Nomal_Bg.SetActive (!enable);
	}

	/// <summary>
	/// Maps the three cover IDs to sprite slots 0–2, so m_PhotoCoverArray needs at least three
	/// entries; any other ID leaves the current sprite unchanged.
	/// </summary>
	private void SetPhotoCover(CoverPhotoID ID)
	{
		switch (ID) {
		case CoverPhotoID.CS_Cover_01:
			m_SelectedCover.sprite=m_PhotoCoverArray[0];
			break;
		case CoverPhotoID.CS_Cover_02:
			m_SelectedCover.sprite=m_PhotoCoverArray[1];
			break;
		case CoverPhotoID.CS_Cover_03:
			m_SelectedCover.sprite=m_PhotoCoverArray[2];
			break;
		}
	}
}
