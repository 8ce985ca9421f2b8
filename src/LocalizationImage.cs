/*
 * Shows the sprite for the current language. imageList is indexed like Localization's language
 * names, and the component registers itself so each language change swaps its sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LocalizationImage : MonoBehaviour
{
    public Image image;
    public int index;

    public List<Sprite> imageList = new List<Sprite>();

    private void OnEnable()
    {
        // With an empty list the component is never registered, so it is never updated.
        if (imageList.Count == 0)
        {
           return;
        }

        Localization.SetLocalizationImage(this);
        ChangeImage();
    }

    public void ChangeImage()
    {
        // If CurrentLanguage is not among the names, the sprite stays as it was.
        for (int i = 0, l = Localization.Languages.Length; i < l; i++ )
        {
            if (Localization.Languages[i] ==  Localization.CurrentLanguage)
            {
                ChangeImage(i);
                break;
            }
        }
    }

    public void ChangeImage(int index)
    {
        // Falls back to an Image on the same object; the this != null check stops a destroyed
        // component from calling GetComponent.
        if (this != null && image == null)
        {
            image = GetComponent<Image>();
        } 

        if (image != null)
        {
            image.sprite = imageList[index];         
        }
    }
}
