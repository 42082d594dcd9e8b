using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] private TMP_Dropdown dropdownWithPlaceholder;

    //This method is called whenever the user clicks the button in our Unity Demo Scene.
    public void OnButtonClick()
    {
        //Get the currently selected values in both dropdown
        text.text = (dropdownWithPlaceholder.value > -1)
            ? ("Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString())
            : "Error: Please make a selection";
    }
}
