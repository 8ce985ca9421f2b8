/*
 * Exposes the fonts of two scene Text components and a static Instance that Localization and
 * LocalizationUGUICustom call after writing a label. ChineseSet and ChineseSetProp leave the given
 * Text unchanged. The coroutine replaces a label's text and restores it over two end-of-frame
 * waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds two reference Text fields only to expose their fonts, and sets the static Instance in
/// Awake.
/// </summary>
public class FontManager : MonoBehaviour {

    [SerializeField]
    private Text fontDefault;

    [SerializeField]
    private Text fontChange;

    public Font FontDefault
    {
        get { return this.fontDefault.font; }
    }

    public Font FontChange
    {
        get { return this.fontChange.font; }
    }

    public static FontManager Instance = null;

    private List<Text> ChineseTextList = new List<Text>();

    private List<string> ChineseStringList = new List<string>();

    private int frameCount;


    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
    }

    public void ChineseSet(ref Text text)
    {
        if(text == null)
        {
            return;
        }        
    }

    public Text ChineseSetProp(Text text)
    {
        return text;
    }

    IEnumerator ChineseTextRefresh(Text text)
    {
        yield return new WaitForEndOfFrame();
        var str = text.text;
        // Setting a full-width space for one frame and then the saved string makes the label take
        // its text again on the next frame.
        if (text != null) { text.text = "　"; }
        yield return new WaitForEndOfFrame();
        if (text != null) { text.text = str; }

        yield break;
    }
}
