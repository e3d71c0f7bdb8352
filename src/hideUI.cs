/*
 * Toggle flips whether UI_Obj is active, showing it when hidden.
 */
using UnityEngine;

public class hideUI : MonoBehaviour {
    public GameObject UI_Obj;

    public void Toggle()
    {
        UI_Obj.SetActive(!UI_Obj.activeSelf);
    }
}
