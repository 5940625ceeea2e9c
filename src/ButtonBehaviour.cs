/*
 * Swaps this object's Image sprite between the sprite it had at Start and selectedSprite, so a
 * menu can show which of its buttons is currently selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBehaviour : MonoBehaviour {

    Image image;
    Sprite originalSprite;
    public Sprite selectedSprite;

	// Use this for initialization
	void Start () {
        image = GetComponent<Image>();
        originalSprite = image.sprite; 
    }

    public void SelectButton(bool selected)
    {
        if (selected)
        {
            image.sprite = selectedSprite;
        }
        else
        {
            image.sprite = originalSprite;
        }
    }
}
