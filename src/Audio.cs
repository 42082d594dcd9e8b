/*
 * Component that pairs a name string with an audio clip.
 */
using UnityEngine;
using System;

[Serializable]
public class Audio : MonoBehaviour 
{
    public string audioName;
    public AudioClip audioClip;
    
}
