using UnityEngine;

public class TrongDongRotationController : MonoBehaviour
{
    /// <summary>
    /// The rotation is a fixed -0.08° per frame, so speed follows frame rate. At 60 fps that is
    /// 4.8°/s clockwise.
    /// </summary>
    void Update()
    {
        // Xoay GameObject quanh trục Z
        transform.Rotate(0, 0, -0.08f);
    }
}
