using UnityEngine;

public class dandich : MonoBehaviour
{
    public float speed; 
    public float timeToDestroy;

    private Rigidbody2D m_rb;
    // Start is called before the first frame update
    void Start()
    {
        m_rb = GetComponent<Rigidbody2D>();
        // Removed after timeToDestroy seconds even if it hits nothing.
        Destroy(gameObject, timeToDestroy);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reset every frame, so the shot always flies left at speed.
        m_rb.velocity = Vector2.left * speed;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "nhanvat_mini")
        {
            Destroy(gameObject);
        }
    }
}
