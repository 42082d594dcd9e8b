using UnityEngine;

public class CharacterManager : MonoBehaviour
{
    public CharacterDatabase characterDatabase;
    public SpriteRenderer characterImage; // Thêm trường UI để hiển thị hình ảnh

    // Sử dụng phương thức này để chọn nhân vật từ giao diện
    public void SelectCharacter(int index)
    {
        // Lấy hình ảnh từ database và cập nhật lên UI
        characterImage.sprite = characterDatabase.GetCharacterImage(index);
        // Index 2 changes only the scale and keeps whatever position an earlier selection left.
        // Every other index resets the position to (-0.5, 0, 0) and the scale to 0.35.
        if (index == 2)
        {
            characterImage.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        else
        {
            characterImage.transform.position = new Vector3(-0.5f, 0, 0); // Đặt lại vị trí (bạn có thể tùy chỉnh)
            characterImage.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f); // Đặt lại kích thước (bạn có thể tùy chỉnh)
        }

        Debug.Log("Index: " + index);
        Debug.Log("Position: " + characterImage.transform.position);
        Debug.Log("Scale: " + characterImage.transform.localScale);

    }
    public void SelectCharacterByName(string characterName)
    {
        // An unknown name returns null, and the next line then throws NullReferenceException.
        Character selectedCharacter = characterDatabase.GetCharacter(characterName);
        characterImage.sprite = selectedCharacter.characterImage;

        // The name "KD" gets the same scale-only handling as index 2 above. Other names reset
        // position and scale as in SelectCharacter.
        if (characterName == "KD")
        {
            characterImage.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        else
        {
            characterImage.transform.position = new Vector3(-0.5f, 0, 0); // Đặt lại vị trí (bạn có thể tùy chỉnh)
            characterImage.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f); // Đặt lại kích thước (bạn có thể tùy chỉnh)
        }

        Debug.Log("Index: " + characterName);
        Debug.Log("Position: " + characterImage.transform.position);
        Debug.Log("Scale: " + characterImage.transform.localScale);

    }
}
