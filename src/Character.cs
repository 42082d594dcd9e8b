using UnityEngine;

/// <summary>
/// Serializable so the characters array can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class Character
{
    public string characterName;  // Tên của nhân vật
    public Sprite characterImage;  // Hình ảnh của nhân vật
}
