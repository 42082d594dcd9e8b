/*
 * Plays a dialogue on enable. Each ListTxt line is typed into the user box (ListIndex 0) or the
 * NPC box (any other index) at one character per 0.05 s, with the AudioSource's clip as a typing
 * sound. Update cycles both portraits through the sprUser and sprNPC frames. After the last line
 * the panel closes and the NPCvit starts moving.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class evenVit : MonoBehaviour
{
    public List<string> ListTxt = new List<string>();
    public List<int> ListIndex = new List<int>();
    public List<string> listName = new List<string>();
    public List<Sprite> sprUser = new List<Sprite>(),sprNPC = new List<Sprite>();
    public TextMeshProUGUI txtUser, txtNPC;
    public Image imgUser, imgNPC;
    public TextMeshProUGUI txtNameUser, txtNameNPC;
    public NPCvit NPC;
    int curr, curr1, curr2;
    int index;
    AudioClip _textSound;
    public AudioSource audioSource;
    private float audioInterval = 0.3f; 
    private float audioTimer; 
    // Start is called before the first frame update
    void Start()
    {
        // OnEnable runs before Start, but the first one-shot comes only after at least six
        // character yields, by which time the clip has been cached here.
        _textSound = audioSource.clip;
    }
    void OnEnable()
    {
        StartCoroutine(startEven());
    }

    void Update()
    {
        // The three chained counters let the portrait step run on one Update in eight; every other
        // call returns early.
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

        // Both lists share index, which wraps at sprUser's length, so sprNPC needs at least as
        // many frames.
        imgUser.sprite = sprUser[index];
        imgNPC.sprite = sprNPC[index];
        index++;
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
                // Each character adds its 0.05 s wait, so the sound plays once per 0.3 s of
                // typing.
                audioTimer += 0.05f;

                if (audioTimer >= audioInterval)
                {
                    audioTimer = 0f;
                    audioSource.PlayOneShot(_textSound);
                }

                yield return new WaitForSeconds(0.05f);
            }
            yield return new WaitForSeconds(0.5f);

        }
        yield return new WaitForSeconds(0.5f);
        // close deactivates this object, but no yield follows, so NPC.startMove still runs in this
        // same step.
        close();
        NPC.startMove();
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
