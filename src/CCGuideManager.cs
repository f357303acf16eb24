using UnityEngine;
using DownTown;

/// <summary>
/// The first-time guide hints: a hand that taps a point (ShowTouch / ShowHandClick) and a finger
/// that drags from one point to another (ShowFinger). Create puts one under a parent; the main
/// controller keeps the shared one in GameMainController.Guide.
/// </summary>
public class CCGuideManager : MonoBehaviour
{
    private const string mPrefabName = "Guide";
    private const float mFingerMoveTime = 1f;

    /// <summary>
    /// Placed on the tapped point; its child hand taps through touchTweenPosition.
    /// </summary>
    [SerializeField]
    private GameObject m_Touch;
    [SerializeField]
    private TweenPosition m_TouchTween;
    [SerializeField]
    private GameObject m_Finger;

    public TweenPosition touchTweenPosition
    {
        get { return m_TouchTween; }
    }

    public static CCGuideManager Create(Transform pParent)
    {
        return CCLoad.Load<CCGuideManager>(mPrefabName, pParent);
    }

    void Awake()
    {
        // A prefab without its parts (a blank one) gets blank parts, so the hints still work.
        if (m_Touch == null)
        {
            m_Touch = CreatePart("Touch", transform);
        }
        if (m_TouchTween == null)
        {
            m_TouchTween = CreatePart("Hand", m_Touch.transform).AddComponent<TweenPosition>();
        }
        if (m_Finger == null)
        {
            m_Finger = CreatePart("Finger", transform);
        }
        Hide();
    }

    private static GameObject CreatePart(string pName, Transform pParent)
    {
        GameObject part = new GameObject(pName);
        part.transform.SetParent(pParent, false);
        return part;
    }

    public void ShowTouch(Vector3 pPos)
    {
        m_Touch.transform.position = pPos;
        m_Touch.SetActive(true);
    }

    /// <summary>
    /// The same tapping hand as ShowTouch.
    /// </summary>
    public void ShowHandClick(Vector3 pPos)
    {
        ShowTouch(pPos);
    }

    public void HideTouch()
    {
        m_Touch.SetActive(false);
    }

    /// <summary>
    /// Moves the finger from pFrom to pTo in one second; with pLoop it starts again from pFrom
    /// until hidden.
    /// </summary>
    public void ShowFinger(Vector3 pFrom, Vector3 pTo, bool pLoop = true)
    {
        LeanTween.cancel(m_Finger);
        m_Finger.transform.position = pFrom;
        m_Finger.SetActive(true);
        LTDescr move = LeanTween.move(m_Finger, pTo, mFingerMoveTime);
        if (pLoop)
        {
            move.setLoopCount(-1);
        }
    }

    public void Hide()
    {
        LeanTween.cancel(m_Finger);
        m_Finger.SetActive(false);
        m_Touch.SetActive(false);
    }
}
