/*
 * show reveals the object; resetGamebtn reloads the active scene by name and sets dichuyen.isMove
 * back to true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class resetGame : MonoBehaviour
{
    public void show()
    {
        this.gameObject.SetActive(true);
    }
    public void resetGamebtn()
    {
        var currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
        dichuyen.isMove = true;
    }
}
