using UnityEngine;

/// <summary>
/// The dye water dripping on the hair in the hair salon: its drops are the children of this
/// object, in order, and each one is hidden as it is cleared.
/// </summary>
public class HairSalonDyeWaterHideControl : MonoBehaviour
{
    public void hideByIndex(int index)
    {
        transform.GetChild(index).gameObject.SetActive(false);
    }
}
