/*
 * Hides both panels on Start, then shows choilaiman2 again when an object tagged "taglinh" enters
 * this trigger; panal3 is only ever hidden here.
 */
using UnityEngine;

public class man3 : MonoBehaviour
{
    public GameObject choilaiman2, panal3;
    private void Start()
    {
        choilaiman2.SetActive(false);
        panal3.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "taglinh")
        {
            choilaiman2.SetActive(true);
        }
    }
}
