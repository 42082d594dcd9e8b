/*
 * Static flags mini1 and mini2 are shared across scenes, and this object persists through scene
 * loads.
 */
using UnityEngine;

public class data : MonoBehaviour
{
    public static bool mini1;
    public static bool mini2;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

}
