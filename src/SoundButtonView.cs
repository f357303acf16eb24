/*
 * A sound toggle that starts from the stored sound setting and logs each click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class SoundButtonView : CCToggleButton  
{
	protected override void Start ()
	{
		base.Start ();
		isOn = CCSound.GetSoundEnable();
        CCSound.SetSoundEnable(isOn);

    }

    protected override void OnButtonClick()
    {
        base.OnButtonClick();
        CCSound.SetSoundEnable(isOn);
        // The logged label is the opposite of isOn: true records "Sound_Off".
        string sound = isOn ? "Off":"On";
		sound = "Sound_" + sound;
		CCFlurry.Count("Cover_Page", new object[]{
			"Clicks", sound
		});
    }
}
