/*
 * Tags a button with the scene it leads to. On Start it greys every child image when that scene is
 * locked, and it swaps the button's sprite between m_Selected and m_Normal while the button is
 * held.
 */
using UnityEngine;
using TabTale;
using UnityEngine.UI;

public class ContestPopTag : MonoBehaviour {
    public GameSceneID SceneID;

    [SerializeField]
    Sprite m_Normal;
    [SerializeField]
    Sprite m_Selected;

    void Start () {
		if (GameMainController.Instance.IsSceneLocked (SceneID)) {
			Image [] _ImageArray = GetComponentsInChildren<Image> ();
			foreach (Image _Image in _ImageArray) {
				_Image.color = new Color (0.6f, 0.6f, 0.6f);
			}
		}
        CCButton _Button = GetComponent<CCButton> ();
		_Button.onPress = OnPress;
    }

    void OnPress(CCButton button,bool press){
        button.GetComponent<Image>().sprite = press ? m_Selected : m_Normal;
    }
}
