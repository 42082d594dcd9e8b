/*
 * Loops a sprite-frame animation and, when isMove is set, moves a Rigidbody2D back and forth
 * between the start and end transforms. startAnim advances one frame every 0.2 s and also launches
 * MoveToTarget. The two coroutines share the pause flag: MoveToTarget sets it during each
 * timePause wait, and the animation holds the first frame while it is set. After every leg the
 * object is mirrored by flipping its x scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class animNPC : MonoBehaviour
{
    private int index;
    public List<Sprite> listAnim = new List<Sprite>();
    public float timePause = 2f;
    private SpriteRenderer img;
    public bool isMove;
    public float moveSpeed = 5f; // Tốc độ di chuyển
    public float moveTime = 3f; // Thời gian di chuyển (giây)
    public Transform start;
    public Transform end;
    private Rigidbody2D rb;
    private bool pause;
    void Start()
    {
        img = this.GetComponent<SpriteRenderer>(); // Bắt đầu hoạt cảnh

        if (isMove)
        {
            // rb is fetched only when isMove is set, and MoveToTarget, the only code that uses rb,
            // is likewise started only then.
            rb = GetComponent<Rigidbody2D>();
        }

        StartCoroutine(startAnim());
    }
    IEnumerator startAnim()
    {
        if(isMove){
            StartCoroutine(MoveToTarget());
        }
        while (true)
        {
            // An empty frame list ends only this coroutine; the movement coroutine started above
            // keeps running.
            if (listAnim.Count == 0)
            {
                break;
            }

            while (pause == true)
            {
                // Index is reset to 0 while paused, so the next frame shown after the pause is
                // listAnim[1], or listAnim[0] if the list holds one frame.
                index = 0;
                img.sprite = listAnim[0];
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.2f);
            index++;
            if (index >= listAnim.Count)
            {
                index = 0;
            }
            img.sprite = listAnim[index];
        }
    }
    IEnumerator MoveToTarget()
    {
        while (true)
        {
            float startTime = Time.time;
            Vector2 startPosition = rb.position;
            Vector2 endPosition = end.position;

            while (Time.time - startTime < moveTime)
            {
                float t = (Time.time - startTime) / moveTime;
                rb.position = Vector2.Lerp(startPosition, endPosition, t);
                yield return null;
            }

            rb.position = endPosition;
            // With timePause at 0 or below, pause is never set and the object turns around at
            // once.
            if (timePause > 0)
            {
                pause = true;
                yield return new WaitForSeconds(timePause);
                pause = false;
            }
            quayMat();
            startTime = Time.time;
            startPosition = rb.position;
            endPosition = start.position;

            while (Time.time - startTime < moveTime)
            {
                float t = (Time.time - startTime) / moveTime;
                rb.position = Vector2.Lerp(startPosition, endPosition, t);
                yield return null;
            }

            rb.position = endPosition;
            if (timePause > 0)
            {
                pause = true;
                yield return new WaitForSeconds(timePause);
                pause = false;
            }
            quayMat();
        }
    }
    private void quayMat()
    {
        Vector2 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
