/*
 * Represents one cell in the trail menu. InitMe builds its child images and a button at run time,
 * and clicks are passed to the owning TrailMenu by index. The menu toggles the selection highlight
 * through SelectMe and DeselectMe.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrailItem : MonoBehaviour {

    TrailMenu controller;
    Image lockIcon;
    Image selectionIcon;
    /// <summary>
    /// Stays -1 until InitMe assigns the item's position in the menu's arrays.
    /// </summary>
    public int myIndex = -1;

    public void InitMe(Sprite lockSprite, Sprite selectionSprite, Sprite trailSprite, TrailMenu control, int index, bool unlocked)
    {

        Image TrailIcon = new GameObject("TrailIcon").AddComponent<Image>();
        TrailIcon.transform.SetParent(transform);
        TrailIcon.rectTransform.anchoredPosition = new Vector2(0, 0);
        TrailIcon.sprite = trailSprite;
        Button CurrentButton = TrailIcon.gameObject.AddComponent<Button>();
        CurrentButton.onClick.AddListener(()=> { ClickMe();});

        // A lock image is created only for locked trails, and ClickMe treats its absence as the
        // unlocked state.
        if (!unlocked)
        {
            lockIcon = new GameObject("Lock").AddComponent<Image>();
            lockIcon.transform.SetParent(transform);
            lockIcon.rectTransform.anchoredPosition = new Vector2(20,-20);
            lockIcon.rectTransform.localScale = new Vector2(.25f, .25f);
            lockIcon.sprite = lockSprite;
        }

        // Created after the trail and lock images, so as a later sibling it draws over them; it
        // stays hidden until the menu selects this item.
        selectionIcon = new GameObject("SelectionIcon").AddComponent<Image>();
        selectionIcon.transform.SetParent(transform);
        selectionIcon.rectTransform.anchoredPosition = new Vector2(0, 0);
        selectionIcon.sprite = selectionSprite;
        selectionIcon.gameObject.SetActive(false);

        controller = control;
        myIndex = index;

        transform.localScale = Vector3.one;
    }

    public bool UnlockMe(string trailName)
    {
        return true;
    }

    void ClickMe()
    {
        if(lockIcon == null)
        {
            controller.SelectTrail(myIndex);
        }
    }

    public void SelectMe()
    {
        selectionIcon.gameObject.SetActive(true);
    }

    public void DeselectMe()
    {
        selectionIcon.gameObject.SetActive(false);
    }
}
