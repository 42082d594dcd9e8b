/*
 * Slides the attached Rigidbody2D from its current position to targetPosition over moveTime
 * seconds, then deactivates its game object. startMove launches the coroutine, which first sets
 * the static flag dichuyen.endEvenbandao. Start must cache the Rigidbody2D before startMove is
 * called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NPCbandao : MonoBehaviour
{
    public float moveSpeed = 5f; // Tốc độ di chuyển
    public float moveTime = 3f; // Thời gian di chuyển (giây)
    public Transform targetPosition;
    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    IEnumerator MoveToTarget()
    {
        dichuyen.endEvenbandao = true;
        float startTime = Time.time;
        Vector2 startPosition = rb.position;
        Vector2 endPosition = targetPosition.position;

        while (Time.time - startTime < moveTime)
        {
            // t rises from 0 toward 1; with moveTime 3, the body is halfway after 1.5 s.
            float t = (Time.time - startTime) / moveTime;
            rb.position = Vector2.Lerp(startPosition, endPosition, t);
            yield return null;
        }

        rb.position = endPosition;
        this.gameObject.SetActive(false);
    }
    public void startMove()
    {
        StartCoroutine(MoveToTarget());
    }
}
