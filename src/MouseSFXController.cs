/*
 * Holds a set of clips and plays them as one-shots on a shared AudioSource. PlaySound finds a clip
 * by its public field name through reflection, so the argument must match a field name exactly,
 * such as "hoverSound". The hover and click methods play their clips directly.
 */
using UnityEngine;

public class MouseSFXController : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip hoverSound;
    public AudioClip clickSound;
    public AudioClip clickDeniedSound;
    public AudioClip clickAcceptedSound;
    public AudioClip confirmSound;
    public AudioClip cancelSound;
    public AudioClip errorSound;
    public AudioClip successSound;
    public AudioClip warningSound;
    public AudioClip shootingSound;
    public AudioClip hitSound;
    public AudioClip deathSound;
    public AudioClip wrongAnswerSound;
    public AudioClip correctAnswerSound;
    public AudioClip footstepSound;
    public AudioClip textTypingSound;

    public void PlaySound(string clipName)
    {
        // GetField returns null for a name that matches no public field, and the GetValue call
        // then throws.
        var clip = (AudioClip)this.GetType().GetField(clipName).GetValue(this);
        audioSource.PlayOneShot(clip);
        Debug.Log("Played " + clipName);
    }
    
    public void PlaySoundHover()
    {
        audioSource.PlayOneShot(hoverSound);
        Debug.Log("Played Hover");
    }

    public void PlaySoundClick()
    {
        audioSource.PlayOneShot(clickSound);
        Debug.Log("Played Click");
    }
}
