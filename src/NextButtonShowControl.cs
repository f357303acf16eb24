using UnityEngine;

/// <summary>
/// The effect on a scene's next button: its particles run while the button calls the player on,
/// and its appearance can ring the completion sound.
/// </summary>
public class NextButtonShowControl : MonoBehaviour
{
    public void playEffect(bool pPlay, bool pSound)
    {
        foreach (ParticleSystem effect in GetComponentsInChildren<ParticleSystem>())
        {
            if (pPlay)
            {
                effect.Play();
            }
            else
            {
                effect.Stop();
            }
        }

        if (pSound)
        {
            CCSound.Play(GameAudioType.Button_Complete);
        }
    }
}
