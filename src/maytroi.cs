using UnityEngine;

public class maytroi : MonoBehaviour
{
    public float left;
    public float end;
    private bool isEnd ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float x = transform.position.x;
        // The flag is set once past end and cleared only once below left.
        if(x < left)
        {
            isEnd = false;
        }    
        if(x > end)
        {
            isEnd = true;
        }
        if (isEnd)
        {
            // Translate shifts by left each frame rather than moving to left. The jump repeats
            // until x drops below left.
            transform.Translate(left, 0, 0);
        }
        else
        transform.Translate(new Vector3(Time.deltaTime*1, 0, 0));
    }
}
