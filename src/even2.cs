/*
 * Runs a dialogue when enabled. Each ListTxt entry is typed one character every 0.05 s, and
 * ListIndex picks the speaker. Index 0 writes to the user box, and any other index writes to the
 * NPC box and shows avartaNPC[index - 1]. After a final pause the panel closes and every listed
 * NPCbandao starts moving. show and close toggle the panel and the static dichuyen.isMove flag.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class even2 : MonoBehaviour
{
    public List<string> ListTxt = new List<string>();
    public List<int> ListIndex = new List<int>();
    public List<Sprite> avartaNPC = new List<Sprite>();
    public List<NPCbandao> NPC = new List<NPCbandao>();
    public List<string> listName = new List<string>();
    public TextMeshProUGUI txtUser, txtNPC;
    public Image imgUser, imgNPC;
    public TextMeshProUGUI txtNameUser, txtNameNPC;
    void OnEnable()
    {
        StartCoroutine(startEven());

    }
    IEnumerator startEven()
    {
        // The loop counts ListIndex, so ListTxt needs at least as many entries.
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
        // close deactivates this object, but the coroutine keeps running until its next yield, and
        // none follows, so the NPC loop below still runs.
        close();
        foreach (var item in NPC)
        {
            item.startMove();
        }
       
    }
    private void setTxt(string _txt, int index)
    {
        if(index == 0)
        {
            txtUser.text = _txt;
            txtNameUser.text = listName[index];
        }
        else
        {
            txtNPC.text = _txt;
            imgNPC.sprite = avartaNPC[index - 1];
            txtNameNPC.text = listName[index];
        }
    }
    public void show()
    {
        this.gameObject.SetActive(true);
        dichuyen.isMove = false;

    }
    public void close()
    {
        this.gameObject.SetActive(false);
        dichuyen.isMove = true;
    }
}
