/*
 * Like LocalizationUGUI but with a numeric key turned into text, e.g. 12 looks up "12"; the label
 * is then passed to FontManager.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LocalizationUGUICustom : MonoBehaviour {
  public Text text;
  public int key;

  private void OnEnable()  {
    if(text == null) {
      text = GetComponent<Text>();
    }

    Localization.SetLocalizationText(key.ToString(), ref text);
    if(FontManager.Instance != null)
    {
      FontManager.Instance.ChineseSet(ref text);
    }
  }
}
