/*
 * Plays a named clip on the attached Animation and then settles into a standby loop. After the
 * clip it plays standby, or standby_right once a leave clip has been requested, and ten seconds
 * later goes back through PlayGuideAnim with the matching pose. Each call first stops the tracked
 * clip and standby coroutines.
 */
using UnityEngine;
using System.Collections;

public class ShoppingGuideCtrl : TabTale.GameView {
	private Animation m_Anim = null;
	private Coroutine m_Coroutine;
	private Coroutine StandByCoroutine;
	private bool isMoveRight = false;
	
	public IEnumerator PlayGuideAnim(string pAnimName) {
		if(m_Anim == null) {
			m_Anim = transform.GetComponent<Animation>();
		}
		
		if(pAnimName == "leave") {
			isMoveRight = true;
		}

		if(StandByCoroutine != null) {
			StopCoroutine(StandByCoroutine);
		}

		if(m_Coroutine != null) {
			StopCoroutine(m_Coroutine);
		}

		// An unknown clip name ends the call quietly, after the earlier coroutines have already
		// been stopped.
		if(m_Anim.GetClip(pAnimName) == null) {
			yield break;
		}
		m_Coroutine = StartCoroutine(Play(pAnimName));
		yield return m_Coroutine;
	}
	
	private IEnumerator Play(string pAnimName) {

		AnimationClip tClip = m_Anim.GetClip(pAnimName);
		
		m_Anim.Play(pAnimName);

		yield return new WaitForSeconds(tClip.length);

		if(isMoveRight) {
			m_Anim.Play("standby_right");
		}
		else {
			m_Anim.Play("standby");
		}

		StandByCoroutine = StartCoroutine(PlayStandByPose());
	}

	private IEnumerator PlayStandByPose() {

		yield return new WaitForSeconds(10.0f);
		
		if(isMoveRight) {
			StartCoroutine(PlayGuideAnim("standby_pose_right"));
		}
		else {
			StartCoroutine(PlayGuideAnim("standby_pose"));
		}

	}
}
