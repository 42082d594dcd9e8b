/*
 * Moves the object horizontally between the left and right x bounds at one unit per second and
 * sets its x scale to 1 or -1 to face the direction of travel. Touching a trigger tagged "taglinh"
 * or "chodu" reverses the direction.
 */
using UnityEngine;

public class binhlinh : MonoBehaviour
{
    public float left;
    public float right;
    bool isRight;
    private GameObject choilai;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var px = transform.position.x;
        // Beyond either bound the direction is forced back inward on the next frame, whatever a
        // trigger has set.
        if (px < left)
        {
            isRight = true;
        }
        if (px > right)
        {
            isRight = false;
        }
        if (isRight == true)
        {
            transform.Translate(new Vector3(Time.deltaTime * 1, 0, 0));
            var scale = transform.localScale;
            scale.x = 1;
            transform.localScale = scale;
        }
        else
        {
            transform.Translate(new Vector3(-Time.deltaTime * 1, 0, 0));
            var scale = transform.localScale;
            scale.x = -1;
            transform.localScale = scale;
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "taglinh")
        {
            isRight = !isRight;

        }
        if (collision.gameObject.tag == "chodu")
        {
            isRight = !isRight;
        }


    }
}
