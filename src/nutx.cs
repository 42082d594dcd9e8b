using UnityEngine;

public class nutx : MonoBehaviour
{
    public  GameObject panel;
    // Start is called before the first frame update
    void Start()
    {
        // The panel shows on every start. ClosePanel hides it.
        panel.SetActive(true);
    }

    public   void ClosePanel()
    {
        panel.SetActive(false);
    }
}
