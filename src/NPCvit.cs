/*
 * Sends the object to targetPosition when startMove is called. The coroutine turns on the isRun
 * animation, mirrors the sprite horizontally and sets dichuyen.endEvenvit. It then interpolates
 * the Rigidbody2D position over moveTime seconds and hides the object when it arrives. Start
 * resets isRun and caches the Rigidbody2D, so it must run before startMove.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NPCvit : MonoBehaviour
{
    private Animator animator;
    public float moveSpeed = 5f; // Tốc độ di chuyển
    public float moveTime = 3f; // Thời gian di chuyển (giây)
    public Transform targetPosition;
    private Rigidbody2D rb;
    void Start()
    {
        animator = this.GetComponent<Animator>();
        animator.SetBool("isRun",false);

        rb = GetComponent<Rigidbody2D>();
    }
    IEnumerator MoveToTarget()
    {
        animator.SetBool("isRun", true);
        Vector2 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
        dichuyen.endEvenvit = true;
        float startTime = Time.time;
        Vector2 startPosition = rb.position;
        Vector2 endPosition = targetPosition.position;

        while (Time.time - startTime < moveTime)
        {
            float t = (Time.time - startTime) / moveTime;
            rb.position = Vector2.Lerp(startPosition, endPosition, t);
            yield return null;
        }

        // The loop ends just before t reaches 1, so the exact end position is set here before the
        // object is hidden.
        rb.position = endPosition;
        this.gameObject.SetActive(false);
    }
    public void startMove()
    {
        StartCoroutine(MoveToTarget());
    }
}
