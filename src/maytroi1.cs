using UnityEngine;

public class maytroi1 : MonoBehaviour
{
    public float right;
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
        if(x < right)
        {
            
            isEnd = false;
        }    
        // The cloud drifts left at 1 unit/s. Below end it jumps 15 units right each frame. The
        // flag clears only on a frame where x is below right but not below end.
        if(x < end)
        {
            isEnd = true;
        }
        if (isEnd==true)
        {
            transform.Translate(15f,0, 0);
        }
        else
        transform.Translate(new Vector3(-Time.deltaTime*1, 0, 0));
    }
}
