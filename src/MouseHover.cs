/*
 * Plays the object's AudioSource when the mouse hovers over or clicks the object. The play is
 * skipped while the source is already playing, so it isn't restarted on every hover frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MouseHover : MonoBehaviour
{
    private AudioSource _audioSource;
    
    private void Start()
    {
        _audioSource = GetComponent<AudioSource>();
    }
    
    void OnMouseOver()
    {
        PlaySound();
        Debug.Log("Mouse is over the object");
    }
     
    void OnMouseDown()
    {
        PlaySound();
        Debug.Log("Mouse is down");
    }

    void PlaySound()
    {
        if (!_audioSource.isPlaying)
            _audioSource.Play();
    }
}
