/*
 * On enable, picks a background from data.mini1 and fills a slider over timeLoadminigame seconds
 * in 0.1 s steps while dichuyen.isMove is off. It then restores movement, stores
 * PreviousSceneState as 1 and loads "man3" if data.mini2 is set, otherwise "man2".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class minigame1 : MonoBehaviour
{
    public Slider slider;
    public float timeLoadminigame = 2f;
    public Image bg;
    public Sprite bg1, bg2;
    private void OnEnable()
    {
        StartCoroutine(startTime());
        if (!data.mini1)
        {
            bg.sprite = bg2;
        }
        else
        {
            bg.sprite = bg1;
        }
        
    }
    public IEnumerator startTime()
    {
        dichuyen.isMove = false;
        slider.value = 0;
        float time1 = timeLoadminigame;
        while (time1 > 0)
        {
            time1 -= 0.1f;
            // Each step adds 0.1 / timeLoadminigame; with 2 s that is 0.05 per step over about 20
            // steps, so the slider reaches about 1.
            slider.value += 0.1f / timeLoadminigame;
            yield return new WaitForSeconds(0.1f);
        }
        dichuyen.isMove = true;
        PlayerPrefs.SetInt("PreviousSceneState", 1);
        PlayerPrefs.Save();
        if (data.mini2)
        {
            SceneManager.LoadScene("man3");
        }
        else
        {
            SceneManager.LoadScene("man2");
        }
    }
    
    public void show()
    {
        this.gameObject.SetActive(true);
    }
}
