/*
 * Holds a translation table loaded as one ScriptableObject from Resources, where each key maps to
 * strings in the same order as the language names. UI Text and LocalizationImage components are
 * registered, so _Initialize with a new language rewrites every registered label and swaps every
 * registered image. SetLocalizationText registers a label and writes its string at once, while
 * GetText only reads a string.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Linq;

public class Localization : ScriptableObject {
  [Serializable]
  private class KeyAndUGUIText {
    [SerializeField]
    public string key;

    [SerializeField]
    public Text text;

    public KeyAndUGUIText(string key, Text text) {
      this.key = key;
      this.text = text;
    }

    public void Set(List<KeyValue> data, int use, string[] language) {
      Set(data, use, key, language);
    }

    public void Set(List<KeyValue> data, int use, string key, string[] language) {
      // The language array only gates the update: a null or empty one leaves the label untouched,
      // and its contents are not otherwise read.
      if(language == null || language.Length == 0) {
        return;
      }

      Set(data, use, key);
    }
  
    public void Set(List<KeyValue> data, int language) {
      Set(data, language, key);
    }
    public void Set(List<KeyValue> data, int language, string key) {
      if(data == null) {
        return;
      }

      this.key = key;
      var keyValue = GetKeyValue(this.key, data);
      // A missing key or a short row blanks the label instead of throwing; e.g. column 2 on a row
      // with two values writes an empty string.
      if(keyValue == null || keyValue.values == null || keyValue.values.Count <= language) {
        Set(string.Empty);
        return;
      }

      Set(keyValue.values[language]);
    }

    public bool Set(string text) {
      if(this.text == null) {
        return false;
      }
      this.text.text = text;
      return true;
    }
  }

  [Serializable]
  public class KeyValue {
    [SerializeField]
    public string key;
    [SerializeField]
    public List<string> values;

    public KeyValue(string key, List<string> value) {
      this.key = key;
      this.values = value;
    }
  }

  /// <summary>
  /// Resources path of the table asset, loaded by Instance on first use.
  /// </summary>
  private const string LocalizationPath = "Localization";

  private static Localization _instance = null;

  [SerializeField]
  private string[] _languages;
  [SerializeField]
  private string[] _keys;

  [SerializeField]
  private List<KeyValue> _data;

  [SerializeField]
  private char _split = '\t';

  [SerializeField]
  private string _mainLanguage = "Japanese";

  /// <summary>
  /// Matches _mainLanguage against the language names; an unknown name falls back to column 0.
  /// </summary>
  private int GetLanguageIndex ()
  {
      for(int i = 0, l = _languages.Length; i < l; i++)
      {
        if(_languages[i] == _mainLanguage)
        {
          return i;
        }
      }
      return 0;
  }

  private List<KeyAndUGUIText> _keyAndUGUITextList = new List<KeyAndUGUIText>();
  private List<LocalizationImage> _localizationImageList = new List<LocalizationImage>();

  /// <summary>
  /// Same lookup as the private overload, but for any name and through the shared Instance.
  /// </summary>
  public static int GetLanguageIndex (string mainLanguage)
  {
    for(int i = 0, l = Instance._languages.Length; i < l; i++)
    {
      if(Instance._languages[i] == mainLanguage)
      {
        return i;
      }
    }
    return 0;
  }

  /// <summary>
  /// Works on a copy made by Instantiate, so changes to the registered lists and the current
  /// language at run time do not alter the asset.
  /// </summary>
  public static Localization Instance {
    get {
      if(_instance == null) {
        var asset = Resources.Load<Localization>(LocalizationPath);
        _instance = Instantiate(asset);
      }

      return _instance;
    }
  }

  public static List<KeyValue> Data {
    get { return Instance._data; }
  }

  public static string CurrentLanguage {
    get {
      return Instance._mainLanguage;
    }
  }

  public static string[] Languages {
    get {
      return Instance._languages;
    }
  }

  public static string[] Keys {
    get {
      return Instance._keys;
    }
  }

  public static bool Initialize(string language)
  {
    return Instance._Initialize(language);
  }

  public bool _Initialize()
  {
    return _Initialize(_mainLanguage);
  }

  public bool _Initialize(string language)
  {
    _mainLanguage = language;

    // Recreating a null list and dropping null entries keeps the loop below from failing on them.
    if(_keyAndUGUITextList == null) {
      _keyAndUGUITextList = new List<KeyAndUGUIText>();
    }
    for(int i = _keyAndUGUITextList.Count - 1; i >= 0; i--) {
      if(_keyAndUGUITextList[i] == null) {
        _keyAndUGUITextList.RemoveAt(i);
      }
    }

    for(int i = 0, l = _keyAndUGUITextList.Count; i < l; i++)
    {
      _keyAndUGUITextList[i].Set(_data, GetLanguageIndex(), _languages);
      if (Application.isPlaying)
      {
        if (FontManager.Instance != null)
        {
          FontManager.Instance.ChineseSet(ref _keyAndUGUITextList[i].text);
        }
      }
    }

    // Images refresh after texts and read CurrentLanguage, which was set at the start of this
    // method.
    for (int i = 0, l = _localizationImageList.Count; i < l; i++ )
    {
      _localizationImageList[i].ChangeImage();
    }

    return true;
  }

  public static void SetLocalizationText(string key, ref Text text) {
    Instance._SetLocalizationText(key, ref text);
  }

  public void _SetLocalizationText(string key, ref Text text) {
    _SetLocalizationText(key, ref text, _mainLanguage);
  }

  public static void SetLocalizationText(string key, ref Text text, string language) {
    Instance._SetLocalizationText(key, ref text, language);
  }

  public void _SetLocalizationText(string key, ref Text text, string language) {
    // A missing Text or empty key writes and registers nothing.
    if(text == null || string.IsNullOrEmpty(key) || _keyAndUGUITextList == null) {
      return;
    }

    // Registering first means a later _Initialize rewrites this label in the main language; the
    // language passed here is used only for this immediate write.
    var keyText = SetKeyAndUGUIText(key, ref text);
    keyText.Set(_data, GetLanguageIndex(language), _languages);

  }

  public static void SetLocalizationImage(LocalizationImage localizationImage)
  {
      // Each image is added at most once, compared with ==.
      for(int i = 0; i < Instance._localizationImageList.Count; i++)
      {
        if(Instance._localizationImageList[i] == localizationImage)
        {
          return;
        }
      }
  
      Instance._localizationImageList.Add(localizationImage);
  }

  private KeyAndUGUIText SetKeyAndUGUIText(string key, ref Text text) {
    KeyAndUGUIText keyText = null;
    for(int i = _keyAndUGUITextList.Count - 1; i >= 0; i--) {
      // A destroyed Text compares equal to null through Unity's overloaded ==, so dead entries are
      // pruned during the search.
      var isDestroy = !(_keyAndUGUITextList[i].text is UnityEngine.Object) || _keyAndUGUITextList[i].text == null;
      if(isDestroy) {
        _keyAndUGUITextList.RemoveAt(i);
        continue;
      }

      // An already registered Text keeps its entry and just takes the new key, so re-enabling a
      // component adds no duplicate.
      if(_keyAndUGUITextList[i].text == text) {
        _keyAndUGUITextList[i].key = key;
        return _keyAndUGUITextList[i];
      }
    }
    if(keyText == null) {
      keyText = new KeyAndUGUIText(key, text);
      _keyAndUGUITextList.Add(keyText);
    }
    return keyText;
  }

  public static string GetText(string key)
  {
    return Instance._GetText(key);
  }

  private string _GetText(string key)
  {
    // Expects the key to exist and its row to reach the current language's column.
    var keyValue = GetKeyValue(key, Instance._data);

    return keyValue.values[GetLanguageIndex()];
  }

  /// <summary>
  /// Linear search by exact key that returns the first match, so later duplicates are never
  /// reached; null data or no match gives null.
  /// </summary>
  public static KeyValue GetKeyValue(string key, List<KeyValue> data) {
    if(data == null) {
      return null;
    }
    for(int i = 0, l = data.Count; i < l; i++) {
      if(data[i].key == key) {
        return data[i];
      }
    }
    return null;
  }


}
