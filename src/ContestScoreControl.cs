/*
 * Animates the contest score text counting up to a final value, with a looping sound and a pulsing
 * scale. It counts in three phases: a time-based linear rise, then chunks of about 30, then small
 * steps until the target is reached exactly. SetRate drops a one-to-three rating sprite in from
 * above. Show and Hide slide the panel in and out; Show yields so that callers can wait for the
 * entrance.
 */
using UnityEngine;
using TabTale;
using System.Collections;
using UnityEngine.UI;

public class ContestScoreControl : GameView {
    [SerializeField]
    Text m_ScoreText;
    [SerializeField]
    Image m_ImageRate;
    [SerializeField]
    Sprite m_Sprite_01;
    [SerializeField]
    Sprite m_Sprite_02;
    [SerializeField]
    Sprite m_Sprite_03;

    /// <summary>
    /// Shared between PlayScore and CountScore; CountScore writes it, and PlayScore reads it to
    /// decide the next step.
    /// </summary>
    int curScore;
    int m_RateIndex;
    public IEnumerator PlayScore(int _score,int _index){
		CCSound.Play (gameObject,GameAudioType.Contest_Result_Score,true);
		// The linear phase runs at 440 points per second, so a score of 880 takes 2 s to near its
		// end.
		float _time = _score / 440f;
		float m_SpendTime = 0;
		curScore = 0;

		LeanTween.scale (m_ScoreText.gameObject,Vector3.one * 1.3f,0.5f).setLoopPingPong ();
		while(true){
			m_SpendTime += Time.deltaTime;
			if (m_SpendTime > _time) {
				m_SpendTime = _time;
			}

			// With UnityEngine.Random's int overload the upper bound is excluded, so this peeks 1
			// to 5 points ahead only to choose the phase.
			int addScore = Random.Range(1,6);
			int endScore = curScore + addScore;

			// For a target of 1000, the phase switches to 30–32 point chunks at 40 points per
			// second once the peek passes 900. Each chunk takes about 0.78 s.
			if (endScore > _score - 100 && endScore < _score - 20) {
				addScore = Random.Range(30,33);
				float speed = 40f;
				if (curScore + addScore > _score) {
					addScore = _score - curScore;
				}
				float time = addScore / speed;
				yield return StartCoroutine (CountScore (addScore,time));
			} else if (endScore >= _score - 20) {
				addScore = Random.Range(1,5);
				float speed = 10f;
				if (curScore + addScore > _score) {
					addScore = _score - curScore;
				}
				float time = addScore / speed;
				yield return StartCoroutine (CountScore (addScore,time));
				if (curScore == _score) {
					break;
				}
			} else {
				// The linear phase sets the score to the elapsed share of _time times _score.
				// Truncation and the clamp keep it from passing the target.
				addScore = (int)((m_SpendTime / _time) * _score) - curScore;
				if (curScore + addScore > _score) {
					addScore = _score - curScore;
				}
				curScore += addScore;
				m_ScoreText.text = curScore.ToString ();
				yield return new WaitForEndOfFrame();
			}
		}

		LeanTween.cancel (m_ScoreText.gameObject);
		m_ScoreText.transform.localScale = Vector3.one;

		CCSound.Stop (gameObject);
		CCTool.StopParticle (gameObject);
    }

	/// <summary>
	/// Tweens curScore from its current value to addScore higher over _time seconds. The count
	/// reaches end only once the percentage is 1, after the time has run out, because the int cast
	/// truncates.
	/// </summary>
	IEnumerator CountScore(int addScore,float _time){
		float m_SpendTime = 0;
		int start = curScore;
		int end = curScore + addScore;
		while(true){
			m_SpendTime += Time.deltaTime;
			float persent = m_SpendTime / _time;
			if (m_SpendTime > _time) {
				persent = 1;
			}
			curScore = start + (int)(persent * addScore);
			m_ScoreText.text = curScore.ToString ();
			if (curScore == end) {
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}

    /// <summary>
    /// Index 1, 2 or 3 picks the matching sprite. Any other value keeps the previous sprite but
    /// still shows it. The image drops from local Y 200 to 22 over 0.3 s with a fly-down sound.
    /// </summary>
    public void SetRate(int index){
        m_RateIndex = index;
        switch (m_RateIndex) {
        case 1:
            m_ImageRate.sprite =  m_Sprite_01;   
            break;
        case 2:
            m_ImageRate.sprite = m_Sprite_02;
            break;
        case 3:
            m_ImageRate.sprite = m_Sprite_03;
            break;
        }
        m_ImageRate.gameObject.SetActive(true);
		CCPosition.SetLocal_Y(m_ImageRate.transform,  200);
		CCAction.MoveLocalY( m_ImageRate.gameObject, 22, 0.3f,LeanTweenType.easeOutBack);
		CCSound.Play(GameAudioType.Contest_Select_FlyDown);
    }

    public void Init () {
        m_ImageRate.gameObject.SetActive ( false );
        gameObject.SetActive ( true );
    }
    /// <summary>
    /// Slides the panel from local Y 300 down to 120 over 0.5 s, fires the particle halfway, and
    /// ends when the slide does.
    /// </summary>
    public IEnumerator Show () {
        m_ImageRate.gameObject.SetActive ( false );
        gameObject.SetActive ( true );

		CCPosition.SetLocal_Y( transform, 300);
		CCAction.MoveLocalY( gameObject, 120 ,0.5f, LeanTweenType.easeOutBack );

        yield return new WaitForSeconds ( 0.25f );
		CCTool.PlayParticle (gameObject);
        yield return new WaitForSeconds ( 0.25f );
    }
    public void Hide () {
        StartCoroutine ( StartHide () );
    }
    /// <summary>
    /// Slides back up to 300 and deactivates after the same 0.3 s.
    /// </summary>
    IEnumerator StartHide () {
		CCAction.MoveLocalY( gameObject, 300, 0.3f, LeanTweenType.linear );
        yield return new WaitForSeconds ( 0.3f );
        gameObject.SetActive ( false );
    }
}
