using UnityEngine;

/// <summary>
/// A character: its model with animation, outfit, bones and collider, and its shadow beside it.
/// </summary>
public class CCCharacterControl : MonoBehaviour
{
    public CCCharacterAnimation Animation { get; private set; }
    public CCCharacterDress Dress { get; private set; }
    public CCCharacterBone Bone { get; private set; }
    public Collider Collider { get; private set; }
    public CCCharacterShadow Shadow { get; private set; }

    /// <summary>
    /// Makes the character's model under the parent, at its local origin, with its shadow.
    /// </summary>
    public static CCCharacterControl CreateCharacter(GameCharacterID pID, Transform pParent)
    {
        CCCharacterControl character = Instantiate(Resources.Load<CCCharacterControl>("character/" + pID), pParent, false);
        character.Shadow = Instantiate(Resources.Load<CCCharacterShadow>("character/character_shadow"), pParent, false);
        character.Shadow.Follow(character.transform);
        return character;
    }

    private void Awake()
    {
        // The model carries these parts; a blank model gets them here.
        if (GetComponent<UnityEngine.Animation>() == null)
        {
            gameObject.AddComponent<UnityEngine.Animation>();
        }
        Animation = GetComponent<CCCharacterAnimation>();
        if (Animation == null)
        {
            Animation = gameObject.AddComponent<CCCharacterAnimation>();
        }
        Dress = GetComponent<CCCharacterDress>();
        if (Dress == null)
        {
            Dress = gameObject.AddComponent<CCCharacterDress>();
        }
        Collider = GetComponentInChildren<CapsuleCollider>();
        if (Collider == null)
        {
            Collider = gameObject.AddComponent<CapsuleCollider>();
        }
        Bone = new CCCharacterBone(gameObject);
    }

    /// <summary>
    /// Shows or hides the character with its shadow.
    /// </summary>
    public void SetActive(bool pActive)
    {
        gameObject.SetActive(pActive);
        Shadow.gameObject.SetActive(pActive);
    }

    /// <summary>
    /// Whether the current touch is on the character.
    /// </summary>
    public bool IsTouch()
    {
        return CCCollider.IsTouchCollider(Camera.main, Collider);
    }
}
