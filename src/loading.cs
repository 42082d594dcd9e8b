using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayCoroutine());
    }
    /// <summary>
    /// A realtime wait ignores timeScale, so loading still proceeds if a level left time at 0.
    /// </summary>
    IEnumerator DelayCoroutine()
    {
        // WaitForSecondsRealtime
    yield return new WaitForSecondsRealtime(7.2f);
        SceneManager.LoadScene("select");
    }   
}
