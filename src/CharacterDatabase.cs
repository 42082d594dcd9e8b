using UnityEngine;

[CreateAssetMenu]
public class CharacterDatabase : ScriptableObject
{
    public Character[] characters;

    // Phương thức để lấy thông tin nhân vật từ tên
    public Character GetCharacter(string characterName)
    {
        // Returns the first exact, case-sensitive name match, or null if none matches.
        foreach (Character character in characters)
        {
            if (character.characterName == characterName)
            {
                return character;
            }
        }

        return null;  // Trả về null nếu không tìm thấy nhân vật
    }
    public Sprite GetCharacterImage(int index)
    {
        // The index is not checked. Out of range throws IndexOutOfRangeException.
        return characters[index].characterImage;
    }  
    public Character GetCharacter(int index)
    {
        return characters[index];
    }
}
