/*
 * Keeps a camera attached to the main character during the catwalk by parenting it to her
 * transform, and lets it stop turning with her while she rotates. Play attaches it and Stop
 * detaches it and parks it at the world origin. Rotate events from the injected signal only take
 * effect between those two calls, because InFollow gates them.
 */
using UnityEngine;
using System.Collections;
using ZenmeNia;
using TabTale;
using UnityEngine.UI;

public class ContestCameraFollow : GameView {

    [Inject]
    public CCCharacterManager m_CharacterManager { get; set; }
    [Inject]
    public ContestRotateSingal m_rotateSingal { get; set; }

    Vector3 m_offset;

    protected override void AddListeners()
    {
        base.AddListeners();
        m_rotateSingal.AddListener(OnCharacterRotate);
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        m_rotateSingal.RemoveListener(OnCharacterRotate);
    }

    public void Play()
    {
        transform.parent = m_CharacterManager.MainCharacter.transform;
        transform.localPosition = Vector3.zero;
        // World rotation, not local, is zeroed, so the camera faces along world axes whatever the
        // character's heading.
        transform.eulerAngles = Vector3.zero;
        InFollow = true;
    }

    IEnumerator FollowCharacter()
    {
        m_offset = transform.position - m_CharacterManager.MainCharacter.transform.position;
        while (true)
        {
            transform.position =  m_CharacterManager.MainCharacter.transform.position + m_offset;
            yield return new WaitForEndOfFrame();
        }
    }

    public void Stop()
    {
        transform.parent = null;
        transform.position = Vector3.zero;
        transform.eulerAngles = Vector3.zero;
        InFollow = false;
    }

    bool InFollow = false;
    void OnCharacterRotate(bool rotate)
    {
        if (!InFollow)
            return;
        if (rotate)
        {
            transform.parent = null;
        }
        else
        {
            // Assigning parent keeps the current world position, so the camera reattaches where it
            // was left while detached.
            transform.parent = m_CharacterManager.MainCharacter.transform;
            transform.eulerAngles = Vector3.zero;
        }
    }
}
