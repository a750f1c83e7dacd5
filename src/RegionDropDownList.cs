/*
 * Shows or hides DropdownPanel through two public methods, such as UI button callbacks.
 */
using UnityEngine;

public class RegionDropDownList : MonoBehaviour {
    public GameObject DropdownPanel;
    


    public void OpenDropDownList()
    {
        DropdownPanel.SetActive(true);
    }

    public void CloseDropDownList()
    {
        DropdownPanel.SetActive(false);
    }
}
