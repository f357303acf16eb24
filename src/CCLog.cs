using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Messages for the player and the log.
/// </summary>
public static class CCLog
{
    /// <summary>
    /// Logs the message and shows it as a text on the UI canvas for the given seconds.
    /// </summary>
    public static void ShowPopMsg(string pMsg, float pTime)
    {
        Debug.Log(pMsg);

        GameObject msgObj = new GameObject("PopMsg");
        msgObj.transform.SetParent(GameMainController.Canvas_UI.transform, false);
        msgObj.AddComponent<Text>().text = pMsg;
        Object.Destroy(msgObj, pTime);
    }
}
