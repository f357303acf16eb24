/*
 * Holds an animation name with an optional audio name and wrap mode, defaulting to no audio and
 * playing once.
 */
using UnityEngine;

public class CCAnimationData {
	
	public string AnimName;
	public string Audio;
	public WrapMode mWrapMode;
	
	public CCAnimationData(string _AnimName, string _audio="", WrapMode pWrapMode=WrapMode.Once)
	{
		AnimName = _AnimName;
		Audio = _audio;
		mWrapMode = pWrapMode;
	}

	/// <summary>
	/// Sets the wrap mode without giving audio, which stays empty.
	/// </summary>
	public CCAnimationData(string _AnimName, WrapMode pWrapMode) : this(_AnimName, "", pWrapMode)
	{
	}
}
