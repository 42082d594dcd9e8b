using UnityEngine;
using UnityEngine.UI; // Nhớ thêm dòng này để làm việc với UI

/// <summary>
/// Fixed mapping: kimdong 0, duoclua 1, bopnatquacam 2. imageSprites needs at least three sprites,
/// or these throw IndexOutOfRangeException.
/// </summary>
public class chuyennhanvat : MonoBehaviour
{
    public Image imageComponent;
    public Sprite[] imageSprites;
    private int currentSpriteIndex = 0;

    private void Start()
    {
        // Khởi tạo hình ảnh ban đầu
        imageComponent.sprite = imageSprites[currentSpriteIndex];
    }
    public void kimdong()
    {
        currentSpriteIndex = 0;
        imageComponent.sprite = imageSprites[currentSpriteIndex];
    }
    public void bopnatquacam()
    {
        currentSpriteIndex = 2;
        imageComponent.sprite = imageSprites[currentSpriteIndex];
    }  
    public void duoclua()
    {
        currentSpriteIndex = 1;
        imageComponent.sprite = imageSprites[currentSpriteIndex];
    }
    
}
