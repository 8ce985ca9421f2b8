/*
 * Localizes its Text by key each time it is enabled, in the editor too, and registers it for later
 * language changes.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LocalizationUGUI : MonoBehaviour {
  public Text text;
  public string key;

  private void OnEnable() {
    if(text == null) {
      text = GetComponent<Text>();
    }
    Localization.SetLocalizationText(key, ref text);
  }
}
