using UnityEngine;

/// <summary>
/// The bones of a character that effects, props and bags are put on, found by name in the model.
/// A bone the model lacks is made as an empty object on the character.
/// </summary>
public class CCCharacterBone
{
    private GameObject m_BodyMiddle;

    public GameObject MainBone { get; private set; }
    public GameObject Body_Center { get; private set; }
    public GameObject personalGlass { get; private set; }
    public GameObject personalWing { get; private set; }
    public GameObject personalBag { get; private set; }
    public GameObject walkWanBag { get; private set; }

    /// <summary>
    /// The middle of the body, where guide fingers point at the character.
    /// </summary>
    public Vector3 BodyMiddlePos
    {
        get { return m_BodyMiddle.transform.position; }
    }

    public CCCharacterBone(GameObject pCharacter)
    {
        MainBone = FindBone(pCharacter, "MainBone");
        Body_Center = FindBone(pCharacter, "Body_Center");
        m_BodyMiddle = FindBone(pCharacter, "Body_Middle");
        personalGlass = FindBone(pCharacter, "personalGlass");
        personalWing = FindBone(pCharacter, "personalWing");
        personalBag = FindBone(pCharacter, "personalBag");
        walkWanBag = FindBone(pCharacter, "walkWanBag");
    }

    private static GameObject FindBone(GameObject pCharacter, string pName)
    {
        GameObject bone = pCharacter.GetGameobjectInChildren(pName);
        if (bone == null)
        {
            bone = new GameObject(pName);
            bone.transform.SetParent(pCharacter.transform, false);
        }
        return bone;
    }
}
