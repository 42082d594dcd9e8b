/*
 * Moves the object between the left and right x bounds at one unit per second and faces the
 * direction of travel with an x scale of plus or minus 0.178854. A trigger tagged "chodu" or
 * "taglinh" flips the direction, and crossing a bound forces it back inward.
 */
using UnityEngine;

public class chodu : MonoBehaviour
{
    public float left;
    public float right;
    bool isRight;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var px = transform.position.x;
        if (px < left)
        {
            isRight=true;
        }
        if(px > right)
        {
            isRight=false;
        }
        // The scale magnitude is set here on every frame, so it replaces any x scale set in the
        // editor.
        if (isRight==true)
        {
            transform.Translate(new Vector3(Time.deltaTime * 1, 0, 0));
            var scale = transform.localScale;
            scale.x = 0.178854f;
            transform.localScale = scale;
        }
        else
        {
            transform.Translate(new Vector3(-Time.deltaTime * 1, 0, 0));
            var scale = transform.localScale;
            scale.x = -0.178854f;
            transform.localScale = scale;
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "chodu")
        {
            isRight = !isRight;

        }
        if (collision.gameObject.tag == "taglinh")
        {
            isRight = !isRight;
        }

    }
}
