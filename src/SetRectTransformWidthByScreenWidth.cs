/*
 * At start, sizes the RectTransform to a height of 768 and a width matching the screen's aspect
 * ratio. For example, 1920×1080 gives a width of 1365.33.
 */
using UnityEngine;

public class SetRectTransformWidthByScreenWidth : MonoBehaviour {
    void Start () {
        float tWidth = Screen.width;
        float tHeight = Screen.height;
        // A zero height only logs an error, and the division below still runs.
        if (tHeight == 0) {
            Debug.LogError("!!!!!!!!!!! tHeight = 0");
        }
        RectTransform tRectTransform = gameObject.GetComponent<RectTransform>();
        if (tRectTransform != null) {
            tRectTransform.sizeDelta = new Vector2(tWidth / tHeight * 768, 768);
        }
	}
}
