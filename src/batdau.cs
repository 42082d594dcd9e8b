/*
 * UI handler whose bat_dau method loads the scene named "man1".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class batdau : MonoBehaviour
{
    public GameObject player;
    private void Start()
    {
    }
    void Update()
    {

    }
    public void bat_dau()
    {
        SceneManager.LoadScene("man1");
    }
}
