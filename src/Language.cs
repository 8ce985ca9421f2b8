/*
 * Picks the UI language at startup from a saved choice or the device language and passes its enum
 * name to Localization.
 */
using UnityEngine;

public class Language : MonoBehaviour
{
    // 初期から使う
    public enum LANGUAGE
    {
        Japanese,
        English,
        
    }

    public static LANGUAGE NowLanguage = LANGUAGE.Japanese;

    /// <summary>
    /// システム言語を取得して、日本ならJAP　それ以外はENG
    /// </summary>
    public static void SetLanguage()
    {
        // -1 means nothing saved; otherwise the number is cast straight to LANGUAGE, so 0 is
        // Japanese and 1 English.
        if(SaveData.LanguageKey == -1)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                NowLanguage = LANGUAGE.Japanese;
            }
            else
            {
                NowLanguage = LANGUAGE.English;
            }
        }
        else
        {
            NowLanguage =  (LANGUAGE)SaveData.LanguageKey;
        }
        // A name missing from Localization's language list selects column 0.
        Localization.Initialize(NowLanguage.ToString());

        Debug.Log("言語設定完了");
    }
}
