/*
 * Moves the scene camera. While idle it drifts in a slow loop of tweened offsets; MoveIn
 * interrupts the loop, glides to a preset local position and rotation, then resumes the drift.
 * m_MoveCoroutine holds whichever loop is running, so only one runs at a time. Each frame the main
 * character is turned to face the camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class CSCameraControl : TabTale.GameView
{
    [SerializeField]
    private Vector3[] m_CameraPos;
    [SerializeField]
    private Vector3[] m_CameraAngel;
	
    [Inject]
    public CCCharacterManager m_CharacterManager{ get; set; }

    
    protected override void Start()
    {
        base.Start();
        m_MoveCoroutine = StartCoroutine(showCameraAni());
    }

    Coroutine m_MoveCoroutine;
    [SerializeField]
    float movescale = 0.5f;
	/// <summary>
	/// The look-at point keeps the character's own height, so the character turns only about the
	/// vertical axis and never tilts.
	/// </summary>
	private void Update()
    {
        Vector3 newLookat = transform.position;
        newLookat.y = m_CharacterManager.MainCharacter.transform.position.y;
        m_CharacterManager.MainCharacter.transform.LookAt(newLookat);
	}

    /// <summary>
    /// Runs six 5-second legs whose offsets sum to zero on every axis, so each cycle ends near its
    /// start. Each offset is 0.5 × movescale, for example 0.25 units at the default 0.5. Each
    /// target is read from the position when its leg begins, and the wait equals the tween length,
    /// so the legs run back to back.
    /// </summary>
    private System.Collections.IEnumerator showCameraAni()
    {
        while (true)
        {
            LeanTween.moveX(gameObject, transform.position.x + 0.5f * movescale, 5f);
            LeanTween.moveZ(gameObject, transform.position.z + 0.5f * movescale, 5f);
            yield return new WaitForSeconds(5f);

            LeanTween.moveX(gameObject, transform.position.x - 0.5f * movescale, 5f);
            LeanTween.moveY(gameObject, transform.position.y + 0.5f * movescale, 5f);
            LeanTween.moveZ(gameObject, transform.position.z - 0.5f * movescale, 5f);
            yield return new WaitForSeconds(5f);

            LeanTween.moveX(gameObject, transform.position.x - 0.5f * movescale, 5f);
            LeanTween.moveY(gameObject, transform.position.y - 0.5f * movescale, 5f);
            LeanTween.moveZ(gameObject, transform.position.z - 0.5f * movescale, 5f);
            yield return new WaitForSeconds(5f);

            LeanTween.moveX(gameObject, transform.position.x + 0.5f * movescale, 5f);
            LeanTween.moveY(gameObject, transform.position.y - 0.5f * movescale, 5f);
            LeanTween.moveZ(gameObject, transform.position.z + 0.5f * movescale, 5f);
            yield return new WaitForSeconds(5f);

            LeanTween.moveX(gameObject, transform.position.x + 0.5f * movescale, 5f);
            LeanTween.moveY(gameObject, transform.position.y + 0.5f * movescale, 5f);
            LeanTween.moveZ(gameObject, transform.position.z + 0.5f * movescale, 5f);
            yield return new WaitForSeconds(5f);

            LeanTween.moveX(gameObject, transform.position.x - 0.5f * movescale, 5f);
            LeanTween.moveZ(gameObject, transform.position.z - 0.5f * movescale, 5f);
            yield return new WaitForSeconds(5f);

        }
    }

    /// <summary>
    /// The drift, or a move still under way, is stopped before moving so its tweens do not fight
    /// the move. CCAction.Stop then cancels tweens already running.
    /// </summary>
    public void MoveIn(int index)
    {
        if (m_MoveCoroutine != null)
        {
            StopCoroutine(m_MoveCoroutine);
            m_MoveCoroutine = null;
        }

        m_MoveCoroutine = StartCoroutine(MoveInAction(index));
    }


    /// <summary>
    /// Index 0 drifts twice as wide as other presets (0.5 against 0.25), and index 1 takes 1.2 s
    /// instead of 0.8 s; index must be valid in both m_CameraPos and m_CameraAngel.
    /// </summary>
    private System.Collections.IEnumerator MoveInAction(int index)
    {
        if(index == 0)
        {
            movescale = 0.5f;
        }
        else
        {
            movescale = 0.25f;
        }

        float time = 0.8f;
        if(index == 1)
        {
            time += 0.4f;
        }

        CCAction.Stop(gameObject);
        CCAction.MoveLocal(gameObject, m_CameraPos[index], time, LeanTweenType.easeInOutSine);

        CCAction.RotateTo(gameObject, m_CameraAngel[index], time, LeanTweenType.easeInOutSine);
        yield return new WaitForSeconds(time);

        // The restarted drift's handle is stored here, so a later MoveIn can stop it.
        m_MoveCoroutine=StartCoroutine(showCameraAni());
    }
}
