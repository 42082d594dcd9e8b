/*
 * Static _instance lets the first copy to wake survive scene loads, and every later copy destroys
 * its own game object.
 */
using UnityEngine;

public class BGLoadingMusicManager : MonoBehaviour
{
        
    private static BGLoadingMusicManager _instance;
    private void Awake()
    {
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
