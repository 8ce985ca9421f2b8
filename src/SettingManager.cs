/*
 * Options screen that mirrors saved sound and language settings as check marks. Start draws them
 * from SaveData, and SECheck and BGMCheck flip a flag and then call SoundManager.ConfigSet.
 * LanguageChenge stores the new language and updates the marks; while SaveData.CountrySelectCheck
 * is 0, it also writes a country choice.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour
{
    // 言語設定用
    [SerializeField]
    private GameObject seCheck;
    [SerializeField]
    private GameObject bgmCheck;
    [SerializeField]
    private GameObject languageJpnCheck;
    [SerializeField]
    private GameObject languageEngCheck;

    // Start is called before the first frame update
    void Start()
    {
        // Only the value 1 counts as on; any other stored value shows the mark as off.
        if (SaveData.ConfigSE == 1)
        {
            seCheck.SetActive(true);
        }
        else
        {
            seCheck.SetActive(false);
        }

        if (SaveData.ConfigBGM == 1)
        {
            bgmCheck.SetActive(true);
        }
        else
        {
            bgmCheck.SetActive(false);
        }

        LanguageCheckChenge(Language.NowLanguage);
    }

    /// <summary>
    /// SEの設定
    /// </summary>
    public void SECheck()
    {
        // The toggle treats every value other than 1 as off, so a stored 2 becomes 1, not 0.
        if (SaveData.ConfigSE == 1)
        {
            SaveData.ConfigSE = 0;
            seCheck.SetActive(false);
        }
        else
        {
            SaveData.ConfigSE = 1;
            seCheck.SetActive(true);
        }

        SoundManager.ConfigSet();
    }

    /// <summary>
    /// BGMの設定
    /// </summary>
    public void BGMCheck()
    {
        if (SaveData.ConfigBGM == 1)
        {
            SaveData.ConfigBGM = 0;
            bgmCheck.SetActive(false);
        }
        else
        {
            SaveData.ConfigBGM = 1;
            bgmCheck.SetActive(true);
        }

        SoundManager.ConfigSet();
    }

    /// <summary>
    /// 言語設定変更
    /// </summary>
    /// <param name="number">言語の番号</param>
    public void LanguageChenge(int number)
    {
        SaveData.LanguageKey = number;
        Language.SetLanguage();
        // The raw number is cast to Language.LANGUAGE without a range check, and a value that is
        // neither Japanese nor English leaves both marks as they were.
        LanguageCheckChenge((Language.LANGUAGE)number);

        // The country is written only when CountrySelectCheck is 0, so a language change leaves
        // the country alone once that flag is nonzero.
        if(SaveData.CountrySelectCheck == 0)
        {
            if(number == (int)Language.LANGUAGE.Japanese)
            {
                // Japanese maps to Japan and every other index maps to the USA.
                SaveData.CountrySelect = (int)AIParameter.Country.Japan;
            }
            else
            {
                SaveData.CountrySelect = (int)AIParameter.Country.USA;
            }
        }
    }

    private void LanguageCheckChenge(Language.LANGUAGE language)
    {
        switch (language)
        {
            case Language.LANGUAGE.Japanese:
                languageJpnCheck.SetActive(true);
                languageEngCheck.SetActive(false);
                break;

            case Language.LANGUAGE.English:
                languageJpnCheck.SetActive(false);
                languageEngCheck.SetActive(true);
                break;

            default:
                break;
        }
    }

}
