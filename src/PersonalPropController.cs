/*
 * Attaches a prop model to the main character. Create loads the prefab from a path built from the
 * prop and its index. Once registered, BindBone parents the prop under the character's animation
 * root and waits for the prop's own Animation to stop. It then reparents the prop to the bone
 * chosen by SwitchBone and applies per-prop setup. ForceBindBone does the same binding
 * immediately, with a Glass pose in place of the Dog idle. Dog stays under the animation root in
 * both paths.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TabTale;

public class PersonalPropController : GameView {
	[SerializeField] public PersonalProp m_Prop;
    private Animation mAnim;

    [Inject]
    public TabTale.Zenmenia.GameData m_GameData { get; set; }
    [Inject]
    public CCCharacterManager m_CharacterMgr { get; set; }

    public static GameObject Create(PersonalProp pProp, PersonalPropIndex pIdnex) {
        string path = "prop/personal" + pProp.Get(0) + pIdnex.Get(0);
        // The prop spawns 0.42 units along z.
        return CCLoad.LoadGameObject(path, Vector3.forward * 0.42f);
    }

    protected override void OnRegister() {
        base.OnRegister();
        // BindBone is started by name so that ForceBindBone can stop it by name.
        StartCoroutine("BindBone");
    }

    private IEnumerator BindBone() {
        transform.SetParent(m_CharacterMgr.MainCharacter.Animation.transform);
        mAnim = transform.GetComponent<Animation>();
        yield return StartCoroutine("ListenAnimStatus");
        // Turned off after the wait so the clip does not autoplay again when the object is
        // re-enabled.
        mAnim.playAutomatically = false;

        Transform tTrans = SwitchBone(m_Prop).transform;
        if (m_Prop != PersonalProp.Dog) {
            transform.SetParent(tTrans);
        }

        if (m_Prop == PersonalProp.Wing) {  //Default animation is empty
            mAnim.Play("prop_wing");
        } else if (m_Prop == PersonalProp.Dog) {
            mAnim.Play("prop_04_idle");
        } else if (m_Prop == PersonalProp.HeadSet) {    //Resize
            transform.localPosition = new Vector3(0f, 0f, -0.003f);
        }
    }

    public void PlayLastFrame() {
        mAnim.Play("lastframe");
    }

	public void ForceBindBone() {
		// Both were started by name, so they stop by name.
		StopCoroutine("BindBone");
		StopCoroutine("ListenAnimStatus");
		// mAnim is assigned in BindBone before its first yield, and OnRegister starts BindBone, so
		// it is set by the time this runs after registration.
		mAnim.playAutomatically = false;
		
		Transform tTrans = SwitchBone(m_Prop).transform;
		if (m_Prop != PersonalProp.Dog) {
			transform.SetParent(tTrans);
		}
		
		if (m_Prop == PersonalProp.Wing) {  //Default animation is empty
			mAnim.Play("prop_wing");
		} else if(m_Prop == PersonalProp.Glass) {
			transform.localPosition = new Vector3(1.369f, 0.264f, 0.021f);
			transform.localEulerAngles = new Vector3(-80.55737f, -80.55231f, 169.3423f);
			transform.localScale = new Vector3(0.9999996f, 0.9999996f, 0.9999999f);
		} else if (m_Prop == PersonalProp.HeadSet) {    //Resize
			transform.localPosition = new Vector3(0f, 0f, -0.003f);
		}
	}

    private IEnumerator ListenAnimStatus() {
        // Without an Animation there is nothing to wait for, and binding goes ahead at once.
        if (mAnim == null) {
            yield break;
        }
        while (mAnim.isPlaying) {
            yield return new WaitForEndOfFrame();
        }
    }

    private GameObject SwitchBone(PersonalProp pProp) {
        switch (pProp) {
            // Glass and HeadSet share one bone. Dog and any other prop use MainBone.
            case PersonalProp.Glass:
            case PersonalProp.HeadSet:
                return m_CharacterMgr.MainCharacter.Bone.personalGlass;
            case PersonalProp.Wing:
                return m_CharacterMgr.MainCharacter.Bone.personalWing;
            case PersonalProp.Bag:
                return m_CharacterMgr.MainCharacter.Bone.personalBag;
            default:
                return m_CharacterMgr.MainCharacter.Bone.MainBone;
        }
    }
}
