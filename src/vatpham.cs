using UnityEngine;

public class vatpham : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    // Detect collisions between the GameObjects with Colliders attached
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag=="nhanvat_mini")
        {
            // Removed half a second after an object tagged nhanvat_mini touches it.
            Destroy(gameObject, 0.5f);
        }
    
       
    }
}
