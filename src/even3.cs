/*
 * Runs a dialogue on enable while animating the speaker portraits. The coroutine types each
 * ListTxt line one character per 0.05 s and routes it by ListIndex: 0 goes to the user box, and
 * other values go to the NPC box. Index 2 also sets check and shows spcDC. Update meanwhile steps
 * through the portrait frames, and once check is set the NPC portrait stops cycling. At the end
 * the panel closes and the NPC object is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class even3 : MonoBehaviour
{
    public List<string> ListTxt = new List<string>();
    public List<int> ListIndex = new List<int>();
    public List<string> listName = new List<string>();
    public TextMeshProUGUI txtUser, txtNPC;
    public Image imgUser, imgNPC;
    public Sprite sprHCM, spcDC;
    public List<Sprite> listAnimHCM = new List<Sprite>();
    public List<Sprite> sprUser = new List<Sprite>();
    public GameObject NPC;
    public TextMeshProUGUI txtNameUser, txtNameNPC;
    int curr, curr1, curr2;
    int index;
    public bool check;
    void OnEnable()
    {
        StartCoroutine(startEven());
    }

    // Update is called once per frame
    void Update()
    {
        // curr, curr1 and curr2 act as a three-bit counter, so the frame step below runs once
        // every eight Update calls: on frames 1, 9, 17 and so on.
        curr += 1;
        if (curr > 1)
        {
            curr = 0;
            return;
        }
        curr1 += 1;
        if (curr1 > 1)
        {
            curr1 = 0;
            return;
        }
        curr2 += 1;
        if (curr2 > 1)
        {
            curr2 = 0;
            return;
        }
       
        imgUser.sprite = sprUser[index];
        if (!check)
        {
            imgNPC.sprite = listAnimHCM[index];
        }
        index++;
        // Index wraps at sprUser's length, so listAnimHCM needs at least that many frames.
        if (index > sprUser.Count - 1)
        {
            index = 0;
        }
    }
    IEnumerator startEven()
    {
        for (int i = 0; i < ListIndex.Count; i++)
        {
            var txtConten = ListTxt[i];
            string conten = "";
            for (int j = 0; j < txtConten.Length; j++)
            {
                conten += txtConten[j];

                setTxt(conten, ListIndex[i]);

                yield return new WaitForSeconds(0.05f);

            }
            yield return new WaitForSeconds(0.5f);

        }
        yield return new WaitForSeconds(0.5f);

        close();
        NPC.SetActive(false);
    }

    private void setTxt(string _txt, int index)
    {
        if (index == 0)
        {
            txtUser.text = _txt;
            txtNameUser.text = listName[index];
        }
        else
        {
            txtNPC.text = _txt;
            txtNameNPC.text = listName[index];
            if(index == 2)
            {
                // check is never cleared here, so the NPC portrait keeps spcDC instead of cycling.
                check = true;
                imgNPC.sprite = spcDC;
            }
        }
    }
    public void show()
    {
        this.gameObject.SetActive(true);
        dichuyen.isMove = false;
        NPC.SetActive(true);
    }
    public void close()
    {
        this.gameObject.SetActive(false);
        dichuyen.isMove = true;

    }
}
