/*
 * Follows the target's x position with SmoothDamp after all Update calls, while y and z stay fixed
 * at fixedY and fixedZ. The velocity field carries SmoothDamp's state from one frame to the next.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public Transform target;
    public float smoothTime = 0.3f;
    public float fixedY;
    public float fixedZ = -10f;
    private Vector3 velocity = Vector3.zero;

    void LateUpdate()
    {
        if (target != null)
        {
            Vector3 currentPos = transform.position;
            Vector3 targetPos = new Vector3(target.position.x, fixedY, fixedZ);

            currentPos = Vector3.SmoothDamp(currentPos, targetPos, ref velocity, smoothTime);
            transform.position = new Vector3(currentPos.x, fixedY, fixedZ);
        }
    }
}
