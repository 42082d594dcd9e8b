/*
 * Empty behaviour whose Start and Update contain no code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class stop : MonoBehaviour
{
    private void Start()
    {
    }
    void Update()
    {

    }



}
