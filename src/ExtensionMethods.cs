using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// The game's extension methods on engine types and lists.
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// Adds an entry for the event type to the trigger's list.
    /// </summary>
    public static void AddTriggertListener(this EventTrigger pTrigger, EventTriggerType pType, UnityAction<BaseEventData> pAction)
    {
        EventTrigger.Entry tEntry = new EventTrigger.Entry();
        tEntry.eventID = pType;
        tEntry.callback.AddListener(pAction);
        pTrigger.triggers.Add(tEntry);
    }

    /// <summary>
    /// The T of each direct child that has one, in sibling order; the object itself and deeper
    /// children are left out.
    /// </summary>
    public static T[] GetComponentsInImmediateChildren<T>(this GameObject pTarget)
    {
        List<T> tList = new List<T>();
        foreach (Transform tChild in pTarget.transform)
        {
            T tComponent = tChild.GetComponent<T>();
            if (tComponent != null)
            {
                tList.Add(tComponent);
            }
        }
        return tList.ToArray();
    }

    /// <summary>
    /// The first object with the name anywhere below this one, inactive ones included; null when
    /// there is none.
    /// </summary>
    public static GameObject GetGameobjectInChildren(this GameObject pTarget, string pName)
    {
        foreach (Transform tChild in pTarget.GetComponentsInChildren<Transform>(true))
        {
            if (tChild != pTarget.transform && tChild.name == pName)
            {
                return tChild.gameObject;
            }
        }
        return null;
    }

    public static T GetRandomItem<T>(this List<T> pList)
    {
        return pList[Random.Range(0, pList.Count)];
    }

    public static Vector2 GetSize(this RectTransform pRect)
    {
        return pRect.rect.size;
    }

    public static float GetHeight(this RectTransform pRect)
    {
        return pRect.rect.height;
    }

    public static void SetSize(this RectTransform pRect, Vector2 pSize)
    {
        pRect.SetWidth(pSize.x);
        pRect.SetHeight(pSize.y);
    }

    public static void SetWidth(this RectTransform pRect, float pWidth)
    {
        pRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, pWidth);
    }

    public static void SetHeight(this RectTransform pRect, float pHeight)
    {
        pRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, pHeight);
    }

    /// <summary>
    /// Sets the local x and y and keeps the local z.
    /// </summary>
    public static void SetLocalPosition(this RectTransform pRect, Vector2 pPosition)
    {
        pRect.localPosition = new Vector3(pPosition.x, pPosition.y, pRect.localPosition.z);
    }
}
