/*
 * Makes the sprite pulse by raising its alpha from 0 to the starting alpha at fadeSpeed per
 * second, then snapping back to 0. With alpha 1, each cycle takes about one second. Clicking opens
 * the Pp popup with imgEven and clears dichuyen.isMove; closePp hides the popup and sets the flag
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class evenClick : MonoBehaviour
{
    public SpriteRenderer Sprite;
    private float fadeSpeed = 1.0f;
    private float currentOpacity;
    private float Opacity;
    private Color newColor;
    public Sprite imgEven;
    public Image imgPp;
    public GameObject Pp;
    // Start is called before the first frame update
    void Start()
    {
        newColor = Sprite.color;
        Opacity = newColor.a;
        currentOpacity = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        currentOpacity += fadeSpeed * Time.deltaTime;
        if (currentOpacity >= Opacity)
        {
            currentOpacity = 0f;
        }

        newColor.a = currentOpacity;
        Sprite.color = newColor;
    }
    void OnMouseDown()
    {
        Pp.SetActive(true);
        imgPp.sprite = imgEven;
        dichuyen.isMove = false;

    }
    public void closePp()
    {
        Pp.SetActive(false);
        dichuyen.isMove = true;

    }

}
