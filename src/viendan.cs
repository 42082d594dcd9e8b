using UnityEngine;

public class viendan : MonoBehaviour
{
    public float speed;
    public float timeToDestroy;
    private Rigidbody2D m_rb;
    // Start is called before the first frame update
    void Start()
    {
        m_rb = GetComponent<Rigidbody2D>();
        Destroy(gameObject, timeToDestroy);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is rewritten every frame to world right at speed. Any spawn impulse is
        // therefore lost, and travel is always rightward.
        m_rb.velocity = Vector2.right * speed;
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "mini_dich")
        {
            // Each hit lowers both levels' counters, whichever level is running.
            dichuyen2.ke_dich--;
            dichuyen3.ke_dich--;
            Destroy(gameObject);
        }
    }
}
