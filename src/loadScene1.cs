/*
 * Button handlers that load scenes by name: Scene1 and BackFromMinigame load "man1", and Scene2
 * loads "man2".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class loadScene1: MonoBehaviour
{
    public void Scene1()
    {
        SceneManager.LoadScene("man1");
    }
    public void Scene2()
    {
        SceneManager.LoadScene("man2");
    }
    public void BackFromMinigame()
    {
        int temp = PlayerPrefs.GetInt("PreviousSceneState", 0);
        SceneManager.LoadScene("man1");
    }
}
