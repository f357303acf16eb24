/*
 * Shows the time left until the contest event's end time as HH:MM:SS, refreshing once a second
 * from a coroutine that ShowCountDown starts. Once the end time has passed, it hides its own
 * object and calls OnFinish.
 */
using TabTale;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ContestCountDown : GameView {
	[SerializeField] Text m_CountDownText;

	public Action OnFinish = ()=>{};
	[Inject] public StoreUpdatePriceSignal m_RequestUpdatePriceSignal  { get; set;}

	public void ShowCountDown(){
		StartCoroutine(UpdateRemainingTimeLabel());
	}

	IEnumerator UpdateRemainingTimeLabel()
	{
		while(true)
		{
			UpdateText();
			yield return new WaitForSeconds(1f);
		}
	}

	void UpdateText(){
		DateTime endTime =  ContestEventData.Instance.GetEndTime();
		var timeSpan = endTime - DateTime.Now;
		if(timeSpan.TotalSeconds < 0){
			// Deactivating the object also stops the running coroutine, so OnFinish fires once per
			// ShowCountDown.
			gameObject.SetActive (false);
			OnFinish();
			return;
		}

		// Only the hours, minutes and seconds parts are shown, so whole days drop out: 1 day 2 h 3
		// m 4 s left reads 02:03:04.
		string fmt = string.Format("{0:D2}:{1:D2}:{2:D2}",
			timeSpan.Hours,
			timeSpan.Minutes,
			timeSpan.Seconds);

		m_CountDownText.text = fmt;
	}

}
