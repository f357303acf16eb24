/*
 * Draggable flower on the contest result screen. While it is dragged, it checks whether the
 * selected character is being touched; if so, it hides the flower, ends the drag, fires onTouch,
 * deactivates itself and turns touch input back on. Reset puts it back at its start position and
 * shows it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class ContestResultFlowerButton : CCDragButton {
    [SerializeField]
    Image m_ImageFlower;
	ContestCharacterControl m_CharacterControl;

	protected override void Start(){
		base.Start ();
		// Looked up once at Start; OnCCDragMove needs it to exist and to have a SelectedCharacter.
		m_CharacterControl = GameObject.FindObjectOfType<ContestCharacterControl> ();
	}

    protected override void OnCCDragMove ( PointerEventData eventData ) {
        base.OnCCDragMove ( eventData );
		if (m_CharacterControl.SelectedCharacter.IsTouch ()) {
			m_ImageFlower.enabled = false;
			StopDrag ();
			onTouch ();
			gameObject.SetActive (false);

			m_MainCtrl.SetTouchEnable (true);
		}
    }
    public override void OnEndDrag ( PointerEventData eventData ) {
        base.OnCCDragEnd ( eventData );
    }
    public void Reset () {
		InDrag = false;
		InMoveBack = false;

		m_MainCtrl.SetTouchEnable (true);

		// The start height works out to local Y 51 (-259 + 310).
		transform.localPosition = new Vector3 (0, -259 + 310, 0);
        m_ImageFlower.enabled = true;
		gameObject.SetActive (true);
    }

	public System.Action onTouch = ()=>{};

	[Inject]public CCCharacterManager m_CharacterManager { get; set;}
}
